/*
 * A click starts the Fire coroutine of the fire component on cam and logs the shot.
 */
using System;
using UnityEngine;

[Serializable]
public class Fire_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public GameObject cam;
	public GameObject camCL;
	public Color color_Default_Button;
	public virtual void OnClick()
	{
		Action();
	}

	public virtual void Action()
	{
		StartCoroutine(cam.GetComponent<fire>().Fire());
		Debug.Log("Fire!!!");
	}
}
