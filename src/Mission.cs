using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on GameMission. Counts the mission's shots, hits, score and gold, and ends the mission:
/// complete once every target is down, failed once there is no round in the rifle or a magazine
/// and the last bullet is gone. It then shows GameOver_UI and hands GameManage the results, which
/// the quit button saves.
/// </summary>
[System.Serializable]
public class Mission : MonoBehaviour
{
	public GameObject gameManager;
	public GameObject cam;

	public GameObject gameOver_UI;
	public GameObject label_MissionState_Detail;
	public GameObject label_Scores_Detail;
	public GameObject label_HitTimes_Detail;
	public GameObject label_Gold_Detail;
	public GameObject label_Rating_Detail;

	// Filled by each target's Target_Hited.
	public ArrayList targets = new ArrayList();

	public int shotFired = 0;
	public int hitTimes = 0;
	public int scores = 0;
	public int gold = 0;
	public int bullet_Gone = 0;

	public bool gameOver = false;
	public bool pauseState = false;

	public virtual void Start()
	{
		gameManager = GameObject.Find("GameManager");
		cam = GameObject.Find("Cam");
		gameOver_UI = GameObject.Find("GameOver_UI");
		label_MissionState_Detail = GameObject.Find("Label_MissionState_Detail");
		label_Scores_Detail = GameObject.Find("Label_Scores_Detail");
		label_HitTimes_Detail = GameObject.Find("Label_HitTimes_Detail");
		label_Gold_Detail = GameObject.Find("Label_Gold_Detail");
		label_Rating_Detail = GameObject.Find("Label_Rating_Detail");
	}

	/// <summary>
	/// Sent by each bullet as it is destroyed.
	/// </summary>
	public virtual void BulletDestroy(int n)
	{
		bullet_Gone += n;
		fire rifle = cam.GetComponent<fire>();
		if (!gameOver && rifle.bullet_N == 0 && rifle.magazine_N == 0 && bullet_Gone >= shotFired)
			StartCoroutine(GameOver(false));
	}

	/// <summary>
	/// Called by a target whose health is gone. Targets switched off (spawn-point templates) do not
	/// count as standing.
	/// </summary>
	public virtual void TargetDown()
	{
		foreach (Target_Hited target in targets)
			if (target && target.gameObject.active && !target.down)
				return;
		if (!gameOver)
			StartCoroutine(GameOver(true));
	}

	public virtual IEnumerator GameOver(bool complete)
	{
		gameOver = true;
		yield return new WaitForSeconds(2);

		GameManage gm = gameManager.GetComponent<GameManage>();
		gm.gameOver_T = true;
		if (!gm.menu_display_T)
			gm.Panel_Hide();
		gm.missionComplete = complete;
		gm.shotFired += shotFired;
		gm.hitTimes += hitTimes;
		gm.scores += scores;
		gm.gold = gold;
		// DisplayData's steps: level n needs 100 * (n + n²) more experience to pass.
		gm.exp_Current += scores;
		while (gm.exp_Current >= Exp_Total(gm.lv_Num + 1))
			gm.lv_Num++;
		if (complete && gm.level_Point > gm.level_Point_F)
			gm.level_Point_F = gm.level_Point;
		// Hit percentage of this mission: 90 S, 75 A, 60 B, 40 C, below that D.
		float hit_P = shotFired > 0 ? hitTimes * 100f / shotFired : 0;
		gm.rating_lv = hit_P >= 90 ? 5 : hit_P >= 75 ? 4 : hit_P >= 60 ? 3 : hit_P >= 40 ? 2 : 1;

		gameOver_UI.GetComponent<UIPanelAlpha>().alpha = 1;
		if (gm.languageType != 1)
			label_MissionState_Detail.GetComponent<UILabel>().font = gm.cn_Font;
		if (gm.languageType == 1)
			label_MissionState_Detail.GetComponent<UILabel>().text = complete ? "Mission Complete" : "Mission Failed";
		else
			label_MissionState_Detail.GetComponent<UILabel>().text = complete ? "任务完成" : "任务失败";
		label_Scores_Detail.GetComponent<UILabel>().text = scores + string.Empty;
		label_HitTimes_Detail.GetComponent<UILabel>().text = hitTimes + " / " + shotFired;
		label_Gold_Detail.GetComponent<UILabel>().text = gold + string.Empty;
		label_Rating_Detail.GetComponent<UILabel>().text = "DCBAS".Substring(gm.rating_lv - 1, 1);
	}

	/// <summary>
	/// Experience needed to reach level lv: 100 * (n + n²) summed over n = 1 .. lv - 1.
	/// </summary>
	public virtual float Exp_Total(int lv)
	{
		float exp = 0;
		for (int n = 1; n < lv; n++)
			exp += 100 * (n + n * n);
		return exp;
	}
}
