/*
 * Reads a mouse-button swipe as a reload gesture while the fire component on this object has
 * fire_T set. Press and release points are taken in the viewport of this object's camera. A drag
 * of at least 0.3 starts the sight UI's Action coroutine and the reload, then clears the sight's
 * reloadTextUI_T.
 */
using UnityEngine;

[System.Serializable]
public class Reload_UI_G : MonoBehaviour
{
	public GameObject SightUI;
	public Vector3 downPoint3;
	public Vector3 upPoint3;
	public float dist = 0f;
	public bool inputDown = false;
	public bool inputUp = false;
	
	public virtual void Start()
	{
		SightUI = GameObject.Find("Sight_Button");
	}
	
    public virtual void Update()
    {
		ReloadG();
	}
	
	public virtual void ReloadG()
	{
		if ((GetComponent(typeof(fire)) as fire).fire_T)
		{
			if (Input.GetMouseButtonDown(0))
			{
				downPoint3 = camera.ScreenToViewportPoint(Input.mousePosition);
				inputDown = true;
				Debug.Log("ButtonDown " + downPoint3);
			}
			if (Input.GetMouseButtonUp(0))
			{
				upPoint3 = camera.ScreenToViewportPoint(Input.mousePosition);
				inputUp = true;
				Debug.Log("ButtonUp " + upPoint3);
				// Viewport coordinates run from 0 to 1, so a drag from (0.2, 0.5) to (0.6, 0.5)
				// gives 0.4 and reloads. The inputDown check rules out a release whose press came
				// before fire_T was set.
				dist = Mathf.Sqrt(Mathf.Pow((downPoint3.x - upPoint3.x), 2) + Mathf.Pow((downPoint3.y - upPoint3.y), 2));
				if (dist >= 0.3f && inputDown && inputUp)
				{
					StartCoroutine((SightUI.GetComponent(typeof(Sight_UI)) as Sight_UI).Action());
					StartCoroutine((GetComponent(typeof(fire)) as fire).Reload());
					(SightUI.GetComponent(typeof(Sight_UI)) as Sight_UI).reloadTextUI_T = false;
				}
				// All gesture state is reset on every release, whether or not it reloaded.
				inputDown = false;
				inputUp = false;
				Debug.Log("Distance :" + dist);
				upPoint3 = Vector3.zero;
				downPoint3 = Vector3.zero;
				dist = 0;
			}
		}
	}
}
