/*
 * Starts the Reload coroutine of the fire component on the camera found by path at Start. It fires
 * on click, press or release, as trigger selects.
 */
using UnityEngine;

[System.Serializable]
public class Reload_UI : MonoBehaviour
{
    public Trigger trigger = Trigger.OnClick;
	public GameObject cam;
	public GameObject camCL;

    public virtual void Start()
    {
		cam = GameObject.Find("Game_Cam/Shake_CL/Cam_CL/Cam");
		camCL = GameObject.Find("Game_Cam/Shake_CL/Cam_CL");
	}
    public virtual void Update()
    {
    }
    public virtual void OnClick()
    {
		if (trigger == Trigger.OnClick)
			Action();
	}
	public virtual void OnPress(bool isPressed)
	{
		// Ignored while disabled; a press counts for OnPress and a release counts for OnRelease.
		if (enabled)
			if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
				Action();
	}
    public virtual void Action()
    {
		StartCoroutine((cam.GetComponent(typeof(fire)) as fire).Reload());
	}
}
