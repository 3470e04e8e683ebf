using UnityEngine;

/// <summary>
/// Hold button: each tap puts the rifle on the bipod or takes it off. On the bipod the tilt look
/// is off, so the view holds still.
/// </summary>
[System.Serializable]
public class Hold_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public GameObject camCL;
	public bool bipodding_T;

	public virtual void Start()
	{
		camCL = GameObject.Find("Cam_CL");
	}

	public virtual void OnClick()
	{
		if (trigger != Trigger.OnClick)
			return;
		bipodding_T = !bipodding_T;
		camCL.GetComponent<AccelerationLook>().enabled = !bipodding_T;
	}
}
