using UnityEngine;

/// <summary>
/// On zoom-in, turns the view toward the tapped point inputPos (screen pixels, set by the sight on
/// a release). While fireIn_T is set the view holds: zoom-out, resume and the range finder clear it.
/// </summary>
[System.Serializable]
public class HitLook : MonoBehaviour
{
	public bool fireIn_T;
	public Vector3 inputPos;
	public GameObject cam;

	public virtual void Start()
	{
		cam = GameObject.Find("Cam");
	}

	public virtual void HitLookRay()
	{
		// A tap is used once; a zoom-in without a new tap keeps the view where it is.
		if (!enabled || fireIn_T || inputPos == Vector3.zero)
			return;
		transform.LookAt(cam.camera.ScreenToWorldPoint(new Vector3(inputPos.x, inputPos.y, 100)));
		inputPos = Vector3.zero;
		fireIn_T = true;
	}
}
