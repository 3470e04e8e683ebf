using System;
using UnityEngine;

[Serializable]
public partial class DistanceMeter : MonoBehaviour
{
	public Trigger trigger;
	public GameObject gameManager;
	public GameObject cam;
	public GameObject camCL;
	public GameObject dist_Label;
	public GameObject label_Dist_Num;
	public GameObject label_Dist_Back;
	public GameObject laserPoint;
	public bool dist_M_T;
	public float dist_Timer;
	public DistanceMeter() { trigger = Trigger.OnClick; }
	/// <summary>
	/// A tap clears fireIn_T on HitLook, the component on camCL.
	/// </summary>
	public virtual void OnClick()
	{
		((HitLook)(camCL.GetComponent(typeof(HitLook)))).fireIn_T = false;
	}
	public virtual void DistTimer()
	{
		// The countdown runs only while dist_M_T is set; once it reaches zero, unlook is called on
		// every call for as long as the flag stays set.
		if (dist_Timer > 0 && dist_M_T) dist_Timer -= Time.deltaTime;
		if (dist_Timer <= 0 && dist_M_T) unlook();
	}
	public virtual void Main()
	{
	}
}
