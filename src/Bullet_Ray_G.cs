/*
 * Flies a projectile each frame and detects what it hits. Start fetches the scene objects and wind
 * and temperature data. Update then derives drag from the temperature-scaled speed and builds a
 * local velocity from gravity, drag, wind and a per-bullet random spread. It sphere-casts along
 * the child "Ray" over the 50 units behind the bullet. On a new hit it spawns a marker and a
 * material-specific effect, reports to GameScores and the target, and loses penetration.
 * hit_Targets holds the objects already struck, and OnDestroy tells the mission object when the
 * bullet is gone.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Bullet_Ray_G : MonoBehaviour {
	public GameObject mission_Prefab;
	public GameObject hitPoint_Prefab;
	public GameObject[] bullet_HitEffect_Prefab;
	public GameObject GameManage_Prefab;
	public GameObject Current_Scores_Prefab;
	public GameObject hitX;
	public Transform ray_Prefab;
	public int level_Num;
	public int point_Num;
	public string[] mil_H;
	public string[] mil_V;
	public GameObject cam;
	public float Initial_speed;
	public float speed = 803;
	public float speed_v;
	public float gravity = -9.81f;
	public int scores_c;
	public float scan_W = 1.085f;
	public float windForce;
	public float windDirection;
	public float timefly;
	public float dist;
	// Until the downward ray meets the terrain, the ground counts as out of its 1000-unit reach.
	public float dToG = 1000;
	public float moveX;
	public float moveY;
	public float moveZ;
	public float angle;
	public float zeroing;
	public float mc;
	public float mg;
	public int jr;
	public int damage;
	public bool destroy_T;
	public float penetrators = 10.0f;
	public float precision_correct;
	private float precision_offset_X;
	private float precision_offset_Y;
	public float F_vt;
	public int rx_scan;
	public float temperature;
	public float Rx;
	public ArrayList hit_Targets = new ArrayList ();
	public int hit_i = 0;
	public bool hit_T;
	public bool item_Superbullet_1_T;
	public bool item_Superbullet_2_T;
	public bool item_Superbullet_3_T;
	public bool item_SuperLuckybullet_T;
	public int lucky_Point;

	//Use this for initialization
	public void Start () {
		// However the flight goes, the bullet is removed 12 seconds after it starts.
		Destroy (gameObject, 12);
		moveZ = speed;
		// speed_v is the lowest forward speed drag can bring the bullet to, 20% of muzzle speed;
		// at the default 803 that is 160.6.
		speed_v = speed*0.2f;
		cam = GameObject.Find ("Game_Cam");
		GameManage_Prefab = GameObject.Find ("GameManager");
		mission_Prefab = GameObject.Find ("GameMission");
		hitX = GameObject.Find ("HitX");
		ray_Prefab = transform.Find ("Ray");
		windForce = GameManage_Prefab.GetComponent<GameManage> ().windForce;
		windDirection = GameManage_Prefab.GetComponent<GameManage> ().windDirection;
		temperature = GameManage_Prefab.GetComponent<GameManage> ().temperature;
		// angle is only logged here.
		angle = Quaternion.Angle (transform.rotation, cam.transform.root.rotation);
		Debug.Log ("angle = "+ angle);
		// Seeding the list with the bullet's own transform gives the hit loop in Update at least
		// one entry to walk.
		hit_Targets.Add (transform);
		// The spread offsets are drawn once here, so each bullet keeps the same deviation for its
		// whole flight.
		Random_Offset();
	}

	public void Random_Offset ()
	{
		// With precision_correct at zero the offsets stay 0 and the spread terms in Update add
		// nothing.
		if(precision_correct != 0)
		{
			precision_offset_X = UnityEngine.Random.RandomRange (-precision_correct,precision_correct);
			precision_offset_Y = UnityEngine.Random.RandomRange (-precision_correct,precision_correct);
		}
	}

	// Update is called once per frame
	public void Update () {
		// timefly runs at half of real time. dist is half the world distance to the camera, and
		// the hit log reports it in "M".
		timefly += Time.deltaTime/2;dist = Vector3.Distance(cam.transform.position,transform.position)/2;
		RaycastHit hit;
		// Only the Terrain layer within 1000 units counts; with no hit, dToG keeps its last value.
		if (Physics.Raycast (transform.position, -Vector3.up, out hit, 1000, LayerMask.GetMask("Terrain")))
			dToG = hit.distance;
		// Within 1 unit of the ground the bullet is destroyed almost at once.
		if(dToG <= 1)		Destroy(gameObject,0.01f);
		// cal Drag Force at velocity
		float Velocity = speed * (288.9f / (temperature + 273));
		// Velocity exactly 250 or 400 matches no band, so F_vt keeps its previous value, which
		// starts at 0. For example, 803 falls in the 400–1400 band and gives about 33.1 − 40.8 +
		// 124.3 − 26.6 ≈ 90.
		if (Velocity < 250)
			F_vt = 0.00007454f * Mathf.Pow(Velocity,2);
		if (250 < Velocity && Velocity < 400)
			F_vt = 629.61f - (0.00006025f) * Mathf.Pow (Velocity,1) + (0.000018756f) * Mathf.Pow(Velocity,2) - (0.0000000186131f) * Mathf.Pow(Velocity,3);
		if (400 < Velocity && Velocity < 1400)
			F_vt = (0.00000006394f) * Mathf.Pow(Velocity,3) - 0.00006325f * Mathf.Pow(Velocity,2) + 0.1548f * Velocity - 26.63f;
		if (Velocity >= 1400)
			F_vt = 0.00012315f * Mathf.Pow(Velocity,2);
		// The height factor drops with dToG; at 1000, 0.9781^5.4 ≈ 0.887. An rx_scan of 0 makes Rx
		// zero, so drag never slows the bullet.
		Rx = F_vt * mg * mc * Mathf.Pow (1 - (0.0000219050023f) * dToG, 5.4f) * rx_scan;
		// Each item mode skips part of the model. Mode 1 keeps full speed, gravity and wind. Mode
		// 2 never updates moveY. Mode 3 updates only moveZ, so moveX and moveY keep whatever they
		// held.
		if(item_Superbullet_1_T)
		{
			moveZ = speed;
			moveY = gravity * timefly ;
			moveX = windForce * windDirection * (dist / moveZ);
		}
		else if(item_Superbullet_2_T)
		{
			// The test uses the previous moveZ, so one frame may dip below speed_v before the next
			// frame pins it there.
			if (moveZ > speed_v)	moveZ = speed - (Rx / mg) * timefly;
			else	moveZ = speed_v;
			moveX = windForce * windDirection * (dist / moveZ);
		}
		else if(item_Superbullet_3_T)
		{
			moveZ = speed;
		}
		else
		{
			moveY = gravity * timefly;
			if (moveZ > speed_v)	moveZ = speed - (Rx / mg) * timefly;
			else	moveZ = speed_v;
			// dist/moveZ acts as a flight-time term, so wind drift grows with range and with
			// slowing.
			moveX = windForce * windDirection * (dist / moveZ);
			if(precision_correct !=0)
			{
				moveX = moveX + (dist / moveZ)*precision_offset_X;
				moveY = moveY + (dist / moveZ)*precision_offset_Y;
			}
		}

		// Worked example: with mg 10 and moveZ 800, jr = 0.01 × 640000 × 0.5 = 3200, and integer
		// division gives a damage of 128.
		jr = (int)(mg/1000 * moveZ * moveZ * 0.5f);
		damage = int.Parse (jr / 25 + "");
		// Translate works in local space, so moveZ pushes along the bullet's own forward axis.
		transform.Translate(new Vector3(moveX, moveY, moveZ) * Time.deltaTime);

		if (dist > 100) {
			// The Ray child is pitched to follow the drop; moveY −5 with moveZ 500 gives 0.5
			// degrees.
			float angle_ray_y = -moveY / moveZ * 50;
			Quaternion ray_Rotation = ray_Prefab.transform.localRotation;
			Vector3 ray_Angles = ray_Rotation.eulerAngles;
			ray_Angles.x = angle_ray_y;
			ray_Rotation.eulerAngles = ray_Angles;
			ray_Prefab.transform.localRotation = ray_Rotation;
		}

		// Creates the vector
		Vector3 downCast = ray_Prefab.TransformDirection (Vector3.forward);
		// Creates the RayCast start point
		Vector3 downCastPosition = transform.position + ray_Prefab.TransformDirection (Vector3.forward) * (-50);
		float shpere_size = 0.05f;
		// Creates a structure to hold the object's location
		RaycastHit hitDown;

		// Once penetration is used up, the bullet is destroyed on the next frame instead of
		// casting again.
		if (!destroy_T) {
			// Using the correct start, direction, and ranget values, casts an invisible beam using the ray and sees if it hits anything
			if (Physics.SphereCast (downCastPosition, shpere_size, downCast, out hitDown, 50, LayerMask.GetMask ("Terrain", "Enemies", "Ranges"))) {
				if (!hit_T) {
					hit_i = 0;
					// Finding the struck transform itself stops the search. A new hit is recorded
					// only after every entry has differed from the struck root.
					foreach (Transform i in hit_Targets) {
						if (i == hitDown.transform) {
							Debug.Log ("Break.........................");
							hit_i = 0;
							break;
						}
						if (i != hitDown.transform.root) {
							if (hit_i < hit_Targets.Count)
								hit_i++;
							if (hit_i == hit_Targets.Count) {
								hit_T = true;
								// break follows this Add directly, so enumeration never continues
								// over the changed list.
								hit_Targets.Add (hitDown.transform);
								GameObject clone;
								clone = Instantiate (hitPoint_Prefab, hitDown.point, Quaternion.FromToRotation (Vector3.up, hitDown.normal)) as GameObject;
								GameObject effect_bullet;
				
								// Wood picks effect 1 with sound 0, Metal effect 2 with sound 1,
								// and anything else effect 0 with no sound.
								if (hitDown.transform.root.GetComponent<Target_Hited> ().material == "Wood") {
									hitDown.transform.root.SendMessage ("HitSound", 0);
									effect_bullet = Instantiate (bullet_HitEffect_Prefab [1], hitDown.point, transform.rotation) as GameObject;
								} else if (hitDown.transform.root.GetComponent<Target_Hited> ().material == "Metal") {
									effect_bullet = Instantiate (bullet_HitEffect_Prefab [2], hitDown.point, transform.rotation) as GameObject;
									hitDown.transform.root.SendMessage ("HitSound", 1);
								} else
									effect_bullet = Instantiate (bullet_HitEffect_Prefab [0], hitDown.point, transform.rotation) as GameObject;
								// Parenting the marker to the collider makes it move with the
								// target.
								clone.transform.parent = hitDown.collider.transform;
								// dist is recomputed to the target's root, and ApplyhitC receives
								// that value.
								dist = Vector3.Distance (cam.transform.position, hitDown.collider.transform.root.position) / 2;
								// These GameScores fields are written before ApplyhitC is sent to
								// the same object.
								GameManage_Prefab.GetComponent<GameScores> ().lucky_Point = lucky_Point;
								GameManage_Prefab.GetComponent<GameScores> ().lucky_Gold_T = item_SuperLuckybullet_T;
								GameManage_Prefab.GetComponent<GameScores> ().hitC = hitDown.collider;
								GameManage_Prefab.SendMessage ("ApplyhitC", dist);
								if (!hitDown.collider.transform.root.GetComponent<Target_Hited> ().invincible)
									hitDown.collider.transform.root.SendMessage ("ApplyDamage", damage);
								// Each hit subtracts the collider's armor value from the starting
								// 10; at zero or below, destroy_T ends the flight.
								penetrators -= hitDown.collider.GetComponent<armorPoint> ().ve;
								// The hit triggers a vibration through a call to the Android
								// activity.
								var unityPlayerClass = new AndroidJavaClass ("com.TorlaNia.TargetInSight.AdMobTestActivity");
								var unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject> ("currentActivity");
								unityActivity.Call ("HitTargetVibrate", true);
								Debug.Log ("HitVibrate!!!");
								Debug.Log ("timefly = " + timefly);
								Debug.Log ("moveY = " + moveY);
								Debug.Log ("moveZ = " + moveZ);
								Debug.Log ("Jr = " + jr);
								Debug.Log ("Damage = " + damage);
								Debug.Log ("Hit " + hitDown.collider.name + " at " + dist + " M");
								Debug.Log ("Hit " + hitDown.transform.root);

								// Only hits on the Enemies layer flash HitX and tint the effect
								// red.
								if (hitDown.collider.gameObject.layer == LayerMask.NameToLayer("Enemies")) {
									StartCoroutine (HitX ());
									effect_bullet.GetComponent<ParticleSystem> ().startColor = new Vector4 (0.75f, 0.0f, 0.0f, 1.0f);
								}
								// The effect is removed after one particle lifetime, and the
								// marker after 10 seconds.
								Destroy (effect_bullet, effect_bullet.GetComponent<ParticleSystem> ().startLifetime);
								Destroy (clone, 10);
								hit_i = 0;
								Debug.Log ("hit_Targets = " + hit_Targets);
								hit_T = false;
								
								break;
							}
						}
					}
				}
			}
		} else
			Destroy (gameObject);

		if (penetrators <= 0)
			destroy_T = true;
		
		Debug.DrawRay (downCastPosition, downCast * 50, Color.red);
		// The limit of 3000 applies to the halved dist, so it equals 6000 world units.
		if(dist > 3000)	{Destroy(gameObject);
			Debug.Log ("Outside of Distance !!");
		}
	}

	public void OnDestroy () {
		// Every removal path (timeout, ground, penetration, range) reaches here and reports one
		// bullet to the mission.
		mission_Prefab.SendMessage ("BulletDestroy",1);
	}
	
	/// <summary>
	/// HitX is shown at half alpha for 0.1 seconds and then hidden.
	/// </summary>
	public IEnumerator HitX ()
	{
		Color hitColor = hitX.renderer.material.color;
		hitColor.a = 0.5f;
		hitX.renderer.material.color = hitColor;
		yield return new WaitForSeconds (0.1f);
		hitColor = hitX.renderer.material.color;
		hitColor.a = 0;
		hitX.renderer.material.color = hitColor;
	}
}
