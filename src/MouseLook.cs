using UnityEngine;

/// <summary>
/// Drag look: while the mouse button is held, the view turns by the pointer's movement in pixels
/// times the sensitivities (the sight lowers them while zoomed).
/// </summary>
[System.Serializable]
public class MouseLook : MonoBehaviour
{
	public float sensitivityX = 0.2f;
	public float sensitivityY = 0.2f;
	public bool drag_T;
	public Vector3 lastPos;

	public virtual void Update()
	{
		if (drag_T)
		{
			Vector3 angles = transform.localEulerAngles;
			angles.y += (Input.mousePosition.x - lastPos.x) * sensitivityX;
			angles.x -= (Input.mousePosition.y - lastPos.y) * sensitivityY;
			transform.localEulerAngles = angles;
		}
		if (Input.GetMouseButtonDown(0))
			drag_T = true;
		if (Input.GetMouseButtonUp(0))
			drag_T = false;
		lastPos = Input.mousePosition;
	}
}
