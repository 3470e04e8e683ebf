using UnityEngine;

public class ViewCamDrag_Cfg : MonoBehaviour {

    public string cam;

	// Use this for initialization
	void Start () {
	
        // Finds the camera named by the cam prefix followed by "View_Camera"; a missing object
        // throws.
        GameObject cameraAnchor = GameObject.Find(cam + "View_Camera");

        GetComponent<UIDragCamera>().draggableCamera = cameraAnchor.GetComponent<UIDraggableCamera>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
