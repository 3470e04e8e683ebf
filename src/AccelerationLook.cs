using UnityEngine;

/// <summary>
/// Tilt look: the tilt off the zero point (dir_Correct_*, taken by the managers) turns the view at
/// movespeed degrees per second per unit of tilt; x turns it sideways, y up and down.
/// </summary>
[System.Serializable]
public class AccelerationLook : MonoBehaviour
{
	public float dir_Correct_x;
	public float dir_Correct_y;
	public float dir_Correct_z;
	public float movespeed = 30;

	public virtual void Update()
	{
		Vector3 angles = transform.localEulerAngles;
		angles.y += (Input.acceleration.x - dir_Correct_x) * movespeed * Time.deltaTime;
		angles.x -= (Input.acceleration.y - dir_Correct_y) * movespeed * Time.deltaTime;
		transform.localEulerAngles = angles;
	}
}
