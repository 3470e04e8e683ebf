using UnityEngine;

/// <summary>
/// Armor of one target collider: a bullet that hits it loses ve of its penetration, and a bullet
/// whose penetration reaches 0 stops there.
/// </summary>
[System.Serializable]
public class armorPoint : MonoBehaviour
{
	public float ve = 10;
}
