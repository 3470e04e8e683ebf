using UnityEngine;

/// <summary>
/// Breathing sway of the view: every shakeTimer seconds a new random offset is drawn (X sideways,
/// Y up and down, in degrees) and the view glides to it over that time.
/// </summary>
[System.Serializable]
public class ShakeLook_G : MonoBehaviour
{
	public float shakeXMin;
	public float shakeXMax;
	public float shakeYMin;
	public float shakeYMax;
	public float shakeTimer = 1;
	public float shake_Time;
	public Vector3 shake_To;
	public Vector3 shake_Now;

	public virtual void Update()
	{
		shake_Time -= Time.deltaTime;
		if (shake_Time <= 0)
		{
			shake_Time = shakeTimer;
			shake_To = new Vector3(Random.RandomRange(shakeYMin, shakeYMax), Random.RandomRange(shakeXMin, shakeXMax), 0);
		}
		float step = shakeTimer > Time.deltaTime ? Time.deltaTime / shakeTimer : 1;
		shake_Now += (shake_To - shake_Now) * step;
		transform.localEulerAngles = shake_Now;
	}
}
