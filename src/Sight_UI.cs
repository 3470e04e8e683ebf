using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on Sight_Button. A tap zooms the scope in (toward the tapped point) or out; after a shot it
/// prompts for a reload instead. GameManage sets fieldOfView and the overlay textures every frame.
/// </summary>
[System.Serializable]
public class Sight_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;

	public GameObject gameManager;
	public TextAsset data_Ddatabase;
	public Transform sight01;
	public Transform sight02;

	public UIFont cn_Font;
	public int language_T = 1;
	public float fieldOfView = 5.34f;
	public Camera cam;
	public float cam_AOV;
	public Transform camCL;
	public bool sight_Switch;
	public bool reloadTextUI_T;

	public float movespeed_D;

	public GameObject textUI_Reload_Prefab;
	public GameObject textUI_Reload;

	public GameObject rifle;
	public Component[] rifle_meshs;
	public Component[] laser_meshs;
	public Component[] sd_meshs;
	public Component[] bipod_meshs;

	public string UIText;

	public IEnumerator Start()
	{
		gameManager = GameObject.Find("GameManager");
		cam = GameObject.Find("Cam").camera;
		camCL = GameObject.Find("Cam_CL").transform;

		SetAlpha(sight01, 0);
		SetAlpha(sight02, 0);

		data_Ddatabase = (TextAsset)Resources.Load("Data/DATA_Data");
		language_T = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(data_Ddatabase, 2, 16);

		// The rifle is made in GameManage.Start.
		yield return null;

		rifle = gameManager.GetComponent<GameManage>().main_Rifle;
		rifle_meshs = rifle.GetComponentsInChildren(typeof(Transform));
		laser_meshs = gameManager.GetComponent<GameManage>().laser_meshs;
		sd_meshs = gameManager.GetComponent<GameManage>().rifle_SD_meshs;
		bipod_meshs = gameManager.GetComponent<GameManage>().rifle_Bipod_meshs;

		cam_AOV = cam.fieldOfView;
		movespeed_D = camCL.GetComponent<AccelerationLook>().movespeed;
	}

	private void SetAlpha(Transform target, float alpha)
	{
		Color color = target.renderer.material.color;
		color.a = alpha;
		target.renderer.material.color = color;
	}

	public void OnClick()
	{
		if (trigger == Trigger.OnClick && rifle)
			StartCoroutine(Action());
	}

	public IEnumerator Action()
	{
		// The release position is the point the zoom turns toward.
		if (Input.GetMouseButtonUp(0)) camCL.GetComponent<HitLook>().inputPos = Input.mousePosition;

		bool fire_T = cam.GetComponent<fire>().fire_T;
		if (!sight_Switch && !fire_T)
		{
			// Set before the wait, so a second tap during the Sight animation zooms out.
			sight_Switch = true;
			camCL.GetComponent<AccelerationLook>().movespeed *= 0.1f;
			camCL.GetComponent<HitLook>().HitLookRay();
			rifle.transform.root.animation.CrossFadeQueued("Sight", 0.1f, QueueMode.PlayNow);

			yield return new WaitForSeconds(rifle.transform.root.animation["Sight"].clip.length);

			if (sight_Switch)
			{
				foreach (Transform mesh in rifle_meshs)
					mesh.gameObject.active = false;
				SetAlpha(sight01, 1);
				SetAlpha(sight02, 0.75f);
				cam.fieldOfView = fieldOfView;
				camCL.GetComponent<MouseLook>().sensitivityX = 0.01f;
				camCL.GetComponent<MouseLook>().sensitivityY = 0.01f;
			}
		}
		else if (sight_Switch)
			SightOut();
		else
		{
			// Not scoped with a spent case: ask for the magazine when empty, else for the bolt.
			if (cam.GetComponent<fire>().bullet_N == 0)
				UIText = language_T == 1 ? "RELOAD Magazine" : "更换弹匣";
			else
				UIText = language_T == 1 ? "RELOAD Bullet" : "装填子弹";
			yield return null;
			if (reloadTextUI_T) TextUI_Reload();
		}
	}

	/// <summary>
	/// Zoom out: the rifle shows again with only the attachment GameManage chose (1 bipod, 3 laser,
	/// 4 suppressor), and the view, look speeds and pose go back to their start values.
	/// </summary>
	public void SightOut()
	{
		sight_Switch = false;
		camCL.GetComponent<HitLook>().fireIn_T = false;

		foreach (Transform mesh in rifle_meshs)
			mesh.gameObject.active = true;
		int pendant_2_Num = gameManager.GetComponent<GameManage>().pendant_2_Num;
		if (pendant_2_Num != 1)
			foreach (Transform mesh in bipod_meshs) mesh.gameObject.active = false;
		if (pendant_2_Num != 3)
			foreach (Transform mesh in laser_meshs) mesh.gameObject.active = false;
		if (pendant_2_Num != 4)
			foreach (Transform mesh in sd_meshs) mesh.gameObject.active = false;

		SetAlpha(sight01, 0);
		SetAlpha(sight02, 0);
		cam.fieldOfView = cam_AOV;
		camCL.GetComponent<MouseLook>().sensitivityX = 0.2f;
		camCL.GetComponent<MouseLook>().sensitivityY = 0.2f;
		camCL.GetComponent<AccelerationLook>().movespeed = movespeed_D;

		// Sight played backwards from its end, then StandIdle.
		rifle.transform.root.animation.Play("Sight");
		rifle.transform.root.animation["Sight"].speed = -1;
		rifle.transform.root.animation["Sight"].time = rifle.transform.root.animation["Sight"].length;
		rifle.transform.root.animation.CrossFadeQueued("StandIdle", 0.1f, QueueMode.CompleteOthers);
	}

	public void TextUI_Reload()
	{
		// Only one prompt at a time; each goes after half a second.
		Destroy(textUI_Reload);
		textUI_Reload = (GameObject)Instantiate(textUI_Reload_Prefab, transform.position, transform.rotation);
		textUI_Reload.transform.parent = GameObject.FindWithTag("ScoresUI").transform;
		textUI_Reload.transform.localPosition = new Vector3(0, 0, 0);
		textUI_Reload.transform.localScale = new Vector3(2, 2, 2);
		if (language_T != 1) textUI_Reload.GetComponent<UILabel>().font = cn_Font;
		textUI_Reload.GetComponent<UILabel>().text = UIText;
		Color labelColor = textUI_Reload.GetComponent<UILabel>().color;
		labelColor.a = 1;
		textUI_Reload.GetComponent<UILabel>().color = labelColor;
		Destroy(textUI_Reload, 0.5f);
	}
}
