using UnityEngine;

/// <summary>
/// Links the child View_Camera's UIViewport to two corner objects and a source camera, each found
/// by the name set in the fields.
/// </summary>
public class View_Cfg : MonoBehaviour {

    public string top;
    public string bot;
    public string cam;

	// Use this for initialization
	void Start () {
	
        // GameObject.Find returns null for a missing or inactive object, so all three names must
        // match active objects at Start.
        GameObject topLeft = GameObject.Find(top);
        GameObject bottomRight = GameObject.Find(bot);
        GameObject _camera = GameObject.Find(cam);

        transform.Find("View_Camera").GetComponent<UIViewport>().topLeft = topLeft.transform;
        transform.Find("View_Camera").GetComponent<UIViewport>().bottomRight = bottomRight.transform;

        transform.Find("View_Camera").GetComponent<UIViewport>().sourceCamera = _camera.camera;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
