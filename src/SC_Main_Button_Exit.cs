/*
 * Quits the application on click when trigger is OnClick; Application.Quit has no effect in the
 * editor.
 */
using UnityEngine;

[System.Serializable]
public class SC_Main_Button_Exit : MonoBehaviour
{
    public Trigger trigger = Trigger.OnClick;
	
	
	public virtual void Start()
	{
	}
	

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
		Application.Quit();
	}

}
