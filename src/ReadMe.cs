using UnityEngine;

[System.Serializable]
public class ReadMe : MonoBehaviour
{
    public Trigger trigger = Trigger.OnClick;
    public GameObject readMe_Panel;

	// Use this for initialization
    public virtual void Start()
	{
	// Runs in Start, so the panel must already exist in the scene when this object starts.
	readMe_Panel = GameObject.Find("ReadMe_Panel");
	}

	// Update is called once per frame
    public virtual void Update()
	{
	}
    public virtual void OnClick()
    {
        // Reveals the panel only by setting its alpha to 1; nothing here hides it again.
        Action();
    }
    public virtual void Action()
    {
        (readMe_Panel.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 1;
    }
}
