using UnityEngine;

/// <summary>
/// Zeroing button: each tap turns zeroing on or off; GameManage shows the mil panel while it is on.
/// </summary>
[System.Serializable]
public class Zeroing_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public bool zero_T;

	public virtual void OnClick()
	{
		if (trigger == Trigger.OnClick)
			zero_T = !zero_T;
	}
}
