/*
 * Moves a projectile each frame with a fixed local forward speed and a downward speed that grows
 * with time. Each frame it sphere-casts along the tilted "Ray" child to find Terrain, Ranges or
 * Enemies colliders. On a collider it has not hit before, it spawns effects, notifies the target's
 * root and the GameManager, and spends penetration by the collider's armor. It is destroyed after
 * 12 seconds, near the ground, when penetration runs out, or beyond the distance limit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LuckyRound_Bullet_Ray : MonoBehaviour {
	
	public GameObject mission_Prefab,hitPoint_Prefab;
	public GameObject[] bullet_HitEffect_Prefab;
	public GameObject GameManage_Prefab,Current_Scores_Prefab;
	public Transform ray_Prefab;
	
	public GameObject cam;
	public float Initial_speed;
	public float speed = 803;
	public float speed_v;
	public float gravity = -9.81f;
	public int scores_c;
	public float scan_W = 1.085f;
	public  float timefly;
	public  float dist;
	// Until the downward ray meets the Terrain layer, the ground counts as out of its 1000-unit reach.
	public  float dToG = 1000;
	public float moveX;
	public  float moveY;
	public  float moveZ;
	public  float angle;
	public int damage;
	public bool destroy_T;
	public float penetrators = 10;
	public float precision_correct;
	private float precision_offset_X;
	private float precision_offset_Y;
	
	public ArrayList hit_Targets = new ArrayList();
	public int hit_i;
	public bool hit_T;

	
	public virtual  void Start () {
		
		Destroy(gameObject,12);
		// Translate moves in local space, so moveZ is the speed along the bullet's own forward
		// axis.
		moveZ = speed; 
		speed_v = speed*0.2f;
		cam = GameObject.Find("Game_Cam");
		GameManage_Prefab = GameObject.Find("GameManager");
		
		mission_Prefab =GameObject.Find("GameMission");
		ray_Prefab = transform.Find("Ray");

		angle = Quaternion.Angle(transform.rotation,cam.transform.root.rotation);

		Debug.Log("angle = " + angle);
		
		// The bullet's own transform seeds the list, so the match loop in Update has at least one
		// entry to count and the first real hit can register.
		hit_Targets.Add(transform);

		Random_Offset();
	}
	
	/// <summary>
	/// The offsets are drawn once per bullet within ±precision_correct; at zero they stay 0 and the
	/// spread code is skipped.
	/// </summary>
	public virtual void Random_Offset () {
		if(precision_correct != 0){
			precision_offset_X = Random.RandomRange(-precision_correct, precision_correct);
			precision_offset_Y = Random.RandomRange(-precision_correct, precision_correct);
		}
		
	}
	
	public virtual  void Update () {
		
		// Flight time advances at half of real time, so the drop builds more slowly.
		timefly = timefly + (Time.deltaTime/2);
		
		// dist is half the camera-to-bullet distance; it drives the ray tilt, the spread and the
		// 3000 cutoff, which is 6000 real units.
		dist = Vector3.Distance(cam.transform.position, transform.position)/2;
		RaycastHit hit2 = new RaycastHit();
		if(Physics.Raycast(transform.position, -Vector3.up, out hit2, 1000, LayerMask.GetMask("Terrain"))) {
			dToG = hit2.distance;
		}
		// Once the bullet is within 1 unit of the Terrain surface below, it is removed almost at
		// once.
		if(dToG <= 1) Destroy( gameObject, 0.01f);
		
		transform.Translate( new Vector3(moveX,moveY,moveZ)*Time.deltaTime);
		
		if(dist > 100){
			// Pitch follows the velocity slope: with moveY -9.81 and moveZ 803, this gives about
			// 0.61 degrees.
			float angleTargetHorizontal = -moveY/moveZ*50 ;
			ray_Prefab.transform.localRotation = Quaternion.Euler(new Vector3(angleTargetHorizontal, ray_Prefab.transform.localRotation.eulerAngles.y, ray_Prefab.transform.localRotation.eulerAngles.z));
		}
		
		// moveY is rebuilt from gravity every frame, so its spread term does not pile up, while
		// moveX keeps adding its spread.
		moveY = gravity * timefly ;
		if(precision_correct != 0){
			moveX = moveX + (dist/moveZ)*precision_offset_X;
			moveY= moveY + (dist/moveZ)*precision_offset_Y;
		}
		
		Vector3 forward = ray_Prefab.TransformDirection(Vector3.forward);
		// The cast starts 50 units behind the bullet and runs 50 forward, covering the path just
		// travelled so fast targets are not skipped.
		Vector3 origin = transform.position+(ray_Prefab.TransformDirection(Vector3.forward) * -50);
        float radius = 0.05f;
		
		RaycastHit hit = new RaycastHit();
		
	if(destroy_T == false){	

		if (Physics.SphereCast(origin, radius, forward, out hit, 50, LayerMask.GetMask("Terrain", "Ranges", "Enemies"))&& hit_T == false){
			
			hit_i = 0;
			// A hit registers only when hit_i reaches Count, meaning every recorded entry differs
			// from both the hit transform and its root.
			foreach(Transform x in hit_Targets){
				if (x == hit.transform) {
					Debug.Log("Break.........................");
					hit_i = 0;
					break;
				}
				else if (x != hit.transform.root) {
					
						if(hit_i < hit_Targets.Count) hit_i = hit_i + 1;
						if(hit_i == hit_Targets.Count){

							hit_T = true;
							hit_Targets.Add(hit.transform);
							GameObject hitPoint_clone = (GameObject)Instantiate(hitPoint_Prefab, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
							
							GameObject bullet_HitClone_Effect = null;
							
							// Wood selects effect 1 and sound 0, Metal selects effect 2 and sound
							// 1, and any other material selects effect 0 with no sound.
							if(((Target_Hited)hit.transform.root.GetComponent(typeof(Target_Hited))).material=="Wood"){
								
								hit.transform.root.SendMessage("HitSound",0);
								
								bullet_HitClone_Effect =  Instantiate(bullet_HitEffect_Prefab[1], hit.point, transform.rotation) as GameObject;
							}
							else if(((Target_Hited)hit.transform.root.GetComponent(typeof(Target_Hited))).material=="Metal"){
								
								bullet_HitClone_Effect = Instantiate(bullet_HitEffect_Prefab[2], hit.point, transform.rotation) as GameObject;
							
								hit.transform.root.SendMessage("HitSound",1);
							}else{
							
								bullet_HitClone_Effect = Instantiate(bullet_HitEffect_Prefab[0], hit.point, transform.rotation) as GameObject;
							}
							
							// Parenting the marker keeps it on the target as it moves.
							hitPoint_clone.transform.parent = hit.collider.transform;
							
							dist = Vector3.Distance(cam.transform.position, hit.collider.transform.root.position)/2;
							
							
							((Round_Dice)hit.transform.root.GetComponent(typeof(Round_Dice))).Round_Go_Stop();
							
							((LuckyRound_GameScores)GameManage_Prefab.GetComponent(typeof(LuckyRound_GameScores))).hitC = hit.collider;
							GameManage_Prefab.SendMessage("ApplyhitC",dist);
							
							
							if(((Target_Hited)hit.collider.transform.root.GetComponent(typeof(Target_Hited))).invincible == false)hit.collider.transform.root.SendMessage("ApplyDamage",damage);
							
							// With 10 penetrators and a ve of 4, 6 remain.
							penetrators = penetrators - ((armorPoint)hit.collider.GetComponent(typeof(armorPoint))).ve;
							
							AndroidJavaClass jc = new AndroidJavaClass("com.TorlaNia.TargetInSight.AdMobTestActivity"); 
							AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				            jo.Call("HitTargetVibrate", true);
							
							
							Destroy(bullet_HitClone_Effect, ((ParticleSystem)bullet_HitClone_Effect.GetComponent(typeof(ParticleSystem))).startLifetime);
							
							Destroy(hitPoint_clone,10);
							hit_i = 0;
							Debug.Log("hit_Targets = " + hit_Targets);
							
							hit_T = false;
							// Leaving the loop right after the Add avoids continuing a foreach
							// over a list that has just changed.
							break;
						}
				}
			}
			
		}
		
	}else Destroy(gameObject);
		// Setting the flag does not destroy at once; the else branch does it on the next Update.
		if(penetrators <=0) destroy_T = true;
		
	Debug.DrawRay(origin, forward *50, Color.red);
	
		if(dist>3000){
		   Destroy(gameObject);
		   Debug.Log("Outside of Distance !!");
		}
	}
	
	public virtual  void OnDestroy () {
		
	}
}
