using UnityEngine;

/// <summary>
/// Sets up this viewport from the game-over UI under UI_2D and lets its statistics highlight sprite
/// drag this view's camera.
/// </summary>
public class View_Label_Select_Target : MonoBehaviour {

    public GameObject target;

	// Use this for initialization
	void Start () {
	
        target = GameObject.Find("UI_2D");

        GetComponent<UIViewport>().sourceCamera = target.transform.Find("Camera").camera;
        GetComponent<UIViewport>().topLeft  = target.transform.Find("Camera/Anchor/GameOver_UI/View_TopLeft");
        GetComponent<UIViewport>().bottomRight  = target.transform.Find("Camera/Anchor/GameOver_UI/View_BottomRight");

        // Hooking the highlight sprite's UIDragCamera to this object's draggable camera makes
        // drags on that sprite scroll this view.
        target.transform.Find("Camera/Anchor/GameOver_UI/MissionState_UI/Statistics_Panel/SlicedSprite (Highlight)").GetComponent<UIDragCamera>().draggableCamera = GetComponent<UIDraggableCamera>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
