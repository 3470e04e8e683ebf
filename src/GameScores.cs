using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Sits on GameManager. Scores each hit the bullets report and adds it to the mission: a target
/// ring named Target_&lt;points&gt; gives its points, the centre target_Niceshoot 20; every 100 of
/// distance adds the ring's points once more (Target_8 at 250 gives 8 * 3.5 = 28). Gold is a tenth
/// of the score, plus lucky_Point from a lucky bullet. Anything else hit scores nothing.
/// </summary>
[System.Serializable]
public class GameScores : MonoBehaviour
{
	public GameObject mission_Prefab;
	public GameObject Current_Scores_Prefab;

	public Collider hitC;
	public bool lucky_Gold_T = false;
	public int lucky_Point = 0;

	public float dist_go = 0;
	public int scores_c = 0;
	public int gold_c = 0;

	public virtual void Start()
	{
		mission_Prefab = GameObject.Find("GameMission");
	}

	/// <summary>
	/// hitC must be set before this call.
	/// </summary>
	public virtual void ApplyhitC(float dist)
	{
		dist_go = dist;
		scores_c = 0;

		if (hitC.name == "target_Niceshoot")
			scores_c = 20;
		else if (hitC.name.StartsWith("Target_"))
			scores_c = UnityBuiltins.parseInt(hitC.name.Substring(7));

		if (scores_c <= 0)
			return;

		scores_c = (int)(scores_c * (1 + dist / 100));
		gold_c = scores_c / 10;
		if (lucky_Gold_T)
			gold_c += lucky_Point;

		Mission mission = mission_Prefab.GetComponent<Mission>();
		mission.hitTimes += 1;
		mission.scores += scores_c;
		mission.gold += gold_c;

		DisplayScores();
	}

	/// <summary>
	/// Shows the score as a popup under the ScoresUI-tagged object.
	/// </summary>
	public virtual void DisplayScores()
	{
		GameObject Current_Scores = (GameObject) Instantiate(Current_Scores_Prefab, transform.position, transform.rotation);

		Current_Scores.transform.parent = GameObject.FindWithTag("ScoresUI").transform;

		Current_Scores.transform.localPosition = new Vector3(0, 0, 0);
		Current_Scores.transform.localScale = new Vector3(1, 1, 1);

		Current_Scores.GetComponent<UILabel>().text = scores_c + string.Empty;

		Color Current_Scores_Color = Current_Scores.GetComponent<UILabel>().color;
		Current_Scores_Color.a = 1;
		Current_Scores.GetComponent<UILabel>().color = Current_Scores_Color;
	}
}
