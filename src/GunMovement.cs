using UnityEngine;

/// <summary>
/// Sways its object against the tilt off the zero point: the object sits moveAmount units off its
/// start position per unit of tilt.
/// </summary>
[System.Serializable]
public class GunMovement : MonoBehaviour
{
	public float dir_Correct_x;
	public float dir_Correct_y;
	public float dir_Correct_z;
	public float moveAmount = 0.05f;
	public Vector3 start_Pos;

	public virtual void Start()
	{
		start_Pos = transform.localPosition;
	}

	public virtual void Update()
	{
		transform.localPosition = start_Pos - new Vector3(Input.acceleration.x - dir_Correct_x, Input.acceleration.y - dir_Correct_y, 0) * moveAmount;
	}
}
