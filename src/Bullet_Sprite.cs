using System;
using UnityEngine;

[Serializable]
public class Bullet_Sprite : MonoBehaviour {
	public Transform cam;

	// Use this for initialization
	public void Start () {
	
	}

	// Update is called once per frame
	public void Update () {
		// Keeps the sprite facing cam every frame; cam must be assigned.
		transform.LookAt(cam);
	}
}
