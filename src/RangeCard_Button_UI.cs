/*
 * Toggles two linked objects between an open and a closed position by moving them with iTween.
 * Each component keeps its own isopen_T and holds a partner in rangeCard_Button. A click flips the
 * flag, copies it to the partner and starts the open or close coroutine of both. Each coroutine
 * moves only the object whose name it recognizes: RangeCard_Button itself, or the parent of
 * RangeCard_Button_UI.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class RangeCard_Button_UI : MonoBehaviour
{
    public Trigger trigger = Trigger.OnClick;
    public GameObject rangeCard_Button;
    public bool isopen_T;

	// Use this for initialization
    public virtual void Start()
	{
	}

	// Update is called once per frame
    public virtual void Update()
	{
	}
    public virtual void OnClick()
    {
        if (trigger == Trigger.OnClick)
            Action();
    }
    public virtual void Action()
    {
        // Copying the new value to the partner keeps both flags equal, so whichever of the two is
        // clicked next flips from the same state.
        isopen_T = !isopen_T;
        (rangeCard_Button.GetComponent(typeof(RangeCard_Button_UI)) as RangeCard_Button_UI).isopen_T = isopen_T;
        if (isopen_T)
        {
            StartCoroutine(Itween_Move_Go());
            StartCoroutine((rangeCard_Button.GetComponent(typeof(RangeCard_Button_UI)) as RangeCard_Button_UI).Itween_Move_Go());
        }
        else if (!isopen_T)
        {
            StartCoroutine(Itween_Move_Back());
            StartCoroutine((rangeCard_Button.GetComponent(typeof(RangeCard_Button_UI)) as RangeCard_Button_UI).Itween_Move_Back());
        }
    }
    public virtual IEnumerator Itween_Move_Go()
    {
        if (name == "RangeCard_Button")
        {
            // MoveAdd moves relative to the current position, so this 0.1 dip and the 0.1 rise in
            // Itween_Move_Back cancel out over one open/close pair.
            iTween.MoveAdd(gameObject, new Hashtable() { { "y", -0.1f }, { "time", 0.5f }, { "EaseType", "easeOutBack" } });
        }
        if (name == "RangeCard_Button_UI")
        {
            iTween.MoveAdd(gameObject.transform.parent.gameObject, new Hashtable() { { "y", 1.95f }, { "time", 0.5f }, { "EaseType", "easeOutBack" } });
            // The collider stays off for the 0.5 s of the tween, so a click during the move can't
            // start an overlapping one.
            gameObject.collider.enabled = false;
            yield return new WaitForSeconds(0.5f);
            gameObject.collider.enabled = true;
        }
    }
    public virtual IEnumerator Itween_Move_Back()
    {
        if (name == "RangeCard_Button")
        {
            iTween.MoveAdd(gameObject, new Hashtable() { { "y", 0.1f }, { "time", 0.5f }, { "EaseType", "easeOutBack" } });
        }
        if (name == "RangeCard_Button_UI")
        {
            iTween.MoveAdd(gameObject.transform.parent.gameObject, new Hashtable() { { "y", -1.95f }, { "time", 0.5f }, { "EaseType", "easeOutBack" } });
            gameObject.collider.enabled = false;
            yield return new WaitForSeconds(0.5f);
            gameObject.collider.enabled = true;
        }
    }
}
