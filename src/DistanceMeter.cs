using System;
using UnityEngine;

[Serializable]
public class DistanceMeter : MonoBehaviour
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
	public virtual void Start()
	{
		gameManager = GameObject.Find("GameManager");
		cam = GameObject.Find("Cam");
		camCL = GameObject.Find("Cam_CL");
		dist_Label = GameObject.Find("Dist_Label");
		label_Dist_Num = GameObject.Find("Label_Dist_Num");
		label_Dist_Back = GameObject.Find("Label_Dist_Back");
		laserPoint = GameObject.Find("Laser_Point");
		unlook();
	}
	public virtual void Update()
	{
		DistTimer();
	}
	/// <summary>
	/// A press with the laser fitted (attachment 3) measures along the view to the first ground,
	/// target or range it meets, in the same halved units as the bullets, and shows it for 3 s.
	/// </summary>
	public virtual void OnPress(bool isPressed)
	{
		RaycastHit hit;
		if (!isPressed || ((GameManage)gameManager.GetComponent(typeof(GameManage))).pendant_2_Num != 3) return;
		if (!Physics.Raycast(cam.transform.position, cam.transform.TransformDirection(Vector3.forward), out hit, 6000, LayerMask.GetMask("Terrain", "Enemies", "Ranges"))) return;
		((UILabel)label_Dist_Num.GetComponent(typeof(UILabel))).text = (hit.distance / 2).ToString("f1") + " m";
		((UIPanelAlpha)dist_Label.GetComponent(typeof(UIPanelAlpha))).alpha = 1;
		laserPoint.transform.position = hit.point;
		laserPoint.active = true;
		dist_Timer = 3;
		dist_M_T = true;
	}
	/// <summary>
	/// Hides the reading and the laser dot.
	/// </summary>
	public virtual void unlook()
	{
		dist_M_T = false;
		dist_Timer = 0;
		((UIPanelAlpha)dist_Label.GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		laserPoint.active = false;
	}
}
