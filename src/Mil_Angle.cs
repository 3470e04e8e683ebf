using UnityEngine;

/// <summary>
/// Zeroing state of the rifle; GameManage sets it from the zeroing button while scoped.
/// </summary>
[System.Serializable]
public class Mil_Angle : MonoBehaviour
{
	public bool zeroing;
}
