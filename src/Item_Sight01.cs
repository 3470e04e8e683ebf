using UnityEngine;

/// <summary>
/// One scope: its zoomed field of view and the two overlay textures the sight shows.
/// </summary>
[System.Serializable]
public class Item_Sight01 : MonoBehaviour
{
	public float fieldOfView = 5.34f;
	public Texture sight01_Tex;
	public Texture sight02_Tex;
}
