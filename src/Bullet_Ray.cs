/*
 * Moves a bullet each frame in its local space. Forward speed falls over time, the downward step
 * grows through Damp, and wind adds a sideways drift. A sphere cast over the 20 units behind the
 * bullet's position tests the Ranges layer. On a hit it spawns two marks parented to the hit
 * object and an impact effect, passes the collider and the distance to GameManager, then destroys
 * itself. It is also destroyed after 5 seconds or beyond 1000 units from Game_Cam.
 */
using UnityEngine;

[System.Serializable]
public class Bullet_Ray : MonoBehaviour {

	public GameObject hitPoint_Prefab;				public GameObject hitPoint_Prefab_P_Prefab;
	public GameObject bullet_HitEffect_Prefab;		public GameObject GameManage_Prefab;
	public GameObject Current_Scores_Prefab;		public GameObject cam;
	public float Initial_speed;						public float speed = 896;
	public float speed_i = 200;						public float speed_s = 835;
	public float speed_i_i = 800;					public float gravity = -9.81f;
	public float Damp;								public float Damp_i;
	public float Damp_i_i = 2.35f;					public int scores_c;
	public float scan = 1;							public float windForce;
	public float windDirection;						public float timefly;
	public float dist;								
	public float moveX;								public float moveY;
	public float moveZ;								

	
public virtual void Start (){		Destroy(this.gameObject,5);
	cam = GameObject.Find("Game_Cam");	GameManage_Prefab = GameObject.Find("GameManager");
	windForce = GameManage_Prefab.GetComponent<GameManage>().windForce;
	windDirection = GameManage_Prefab.GetComponent<GameManage>().windDirection;
	
	Initial_speed = speed;
	
	// With the defaults, Damp_i_i becomes 0.5875, and scan 1 leaves every speed unchanged, while
	// scan 2 would halve them.
	Damp_i_i /= 4;
	speed_i /= scan;			speed_i_i /= scan;			speed /= scan;
}

public virtual void Update (){
	timefly += Time.deltaTime;
	dist = Vector3.Distance(cam.transform.position, this.transform.position);
	
	// speed / speed is 1, so Damp_i becomes Damp_i_i once speed reaches 835. Starting at 896 and
	// losing 200 per second, that takes about 0.3 seconds, and Damp_i stays 0 until then.
	if(speed <= speed_s)	{Damp_i = speed / speed * Damp_i_i;}
	if(Damp <= 3500)		{Damp += Damp_i;}	
	// Deceleration stops once speed drops below 800.
	if(speed >= speed_i_i)	{speed -= speed_i * Time.deltaTime;}
	
	// moveY is multiplied by Time.deltaTime here and again in the Translate below.
	moveZ = speed;	moveY = gravity * Damp * Time.deltaTime;	moveX = windForce * windDirection * (timefly - dist / 425);
	
	transform.Translate(new Vector3(moveX, moveY, moveZ) * Time.deltaTime);
	Vector3 fwd = transform.TransformDirection (Vector3.forward);
	// The start point is 20 units behind, so the 20-unit cast ends at the current position.
	Vector3 raycastStart = transform.position + transform.TransformDirection(Vector3.forward) * -20;
	float raySize = 0.25f; RaycastHit hit;

    // Only the Ranges layer is tested.
    if (Physics.SphereCast (raycastStart, raySize, fwd, out hit, 20, LayerMask.GetMask("Ranges"))) {
		GameObject hitPoint = Instantiate(hitPoint_Prefab, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
		GameObject hitPointP = Instantiate(hitPoint_Prefab_P_Prefab, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
		GameObject b = Instantiate(bullet_HitEffect_Prefab, hit.point, this.transform.rotation) as GameObject;
		hitPoint.transform.parent = hit.collider.transform;	hitPointP.transform.parent = hit.collider.transform;
		print("Hit " + hit.collider + "at" + dist + "M");
		// The collider is stored on GameScores before ApplyhitC receives the distance.
		GameManage_Prefab.GetComponent<GameScores>().hitC = hit.collider;
		GameManage_Prefab.SendMessage("ApplyhitC", dist);
		Destroy(b, 1.25f); 	Destroy(hitPoint, 10);	Destroy(hitPointP, 10);		Destroy(this.gameObject);
    }

    Debug.DrawRay (raycastStart, fwd*20, Color.red);
	if(dist > 1000)	{	Destroy(this.gameObject);	Debug.Log("Outside of Distance !!");
	}
}
}
