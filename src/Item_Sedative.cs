using UnityEngine;

/// <summary>
/// Breathing sway of one shake item; GameManage copies these values to the view's ShakeLook_G
/// every frame.
/// </summary>
[System.Serializable]
public class Item_Sedative : MonoBehaviour
{
	public float shakeXMin = -0.1f;
	public float shakeXMax = 0.1f;
	public float shakeYMin = -0.1f;
	public float shakeYMax = 0.1f;
	public float shakeTimer = 1;
}
