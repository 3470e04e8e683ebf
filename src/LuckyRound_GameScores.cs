/*
 * Tracks the gold pool for one game of the disc: a hit collider becomes a payout, the pool and
 * LuckyRound_Mission's gold rise together, and a label counts its shown value up to the new total
 * over later frames. ApplyhitC is the entry point; it reads hitC and the mission's obbs, then
 * either pays out through DisplayScores and SetGold, or ends the game through the mission's
 * GameOver and CleanGold. Update moves gold_i toward gold by gold_run each frame while gold_T is
 * set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LuckyRound_GameScores : MonoBehaviour
{
	public int gold = 0;
	/// <summary>
	/// Payout of the latest hit before it joins gold; it stays 0 for a 1X segment, a miss or a
	/// game-ending segment.
	/// </summary>
	public int gold_c = 0;
	
	/// <summary>
	/// Value the label shows; it trails gold and climbs toward it, so a win counts up instead of
	/// jumping.
	/// </summary>
	public int gold_i = 0;
	public bool gold_T = false;
	/// <summary>
	/// Per-frame step for gold_i, set by SetGold from the new total.
	/// </summary>
	public int gold_run = 0;

	public GameObject mission_Prefab;
	public GameObject Current_Scores_Prefab;
	public GameObject scores_Label_Back;
	public GameObject scores_Label;
	
	public Collider hitC;
	public bool lucky_Gold_T = false;
	public int lucky_Point = 0;
	
	public float dist_go = 0;
	
	public int correct = 0;
	
	public float waiting_Time = 0;

	public virtual void Start()
	{
		mission_Prefab = GameObject.Find("GameMission");
		scores_Label = GameObject.Find("Label_Scores");
		scores_Label_Back = GameObject.Find("Label_Back");
		FirstRound_SetGold();
		Scores_Label_Back_Size();
	}

	public virtual void FirstRound_SetGold()
	{
		gold = 100;
		// Starting the shown value at the full pool means the first frame already shows 100 with
		// no count-up.
		gold_i = gold;
	}

	public virtual void Update()
	{
		if (gold_T)
		{
			gold_i += gold_run;
			
			// The clamp stops the last step from overshooting; after CleanGold sets gold to 0 this
			// test is already true, so the shown value drops to 0 in one frame.
			if (gold_i >= gold)
			{
				gold_i = gold;
				gold_T = false;
			}
		}

		// A language_T of 1 gives the English text; any other value gives the Chinese text.
		if (scores_Label.GetComponent<LanguageSwitchGame>().language_T == 1)
			scores_Label.GetComponent<UILabel>().text = string.Concat("Gold Pool : ", gold_i);

		else
			scores_Label.GetComponent<UILabel>().text = string.Concat("金币池 :", gold_i);


	}

	public virtual void ApplyhitC(float dist)
	{
		dist_go = dist;

		// Cleared first so a hit that pays nothing cannot reuse the previous payout.
		gold_c = 0;

		if (hitC.name != "BackWall")
		{
			if (hitC.transform.root.name == "Round_Disc")
			{
				if (hitC.name == "Round_2X")
				{
					// A 2X segment pays the current pool times obbs: with gold 100 and obbs 2,
					// gold_c is 200 and the pool becomes 300.
					gold_c = gold * mission_Prefab.GetComponent<LuckyRound_Mission>().obbs;
					
					StartCoroutine(ShowNextRound_Button());
				}
				
				else if (hitC.name == "Round_1X")
				{
					gold_c = 0;
					StartCoroutine(ShowNextRound_Button());
				}
				
				else if (hitC.name == "Round_500")
				{
					// Fixed segments pay their face value times obbs, e.g. Round_500 with obbs 3
					// pays 1500.
					gold_c = 500 * mission_Prefab.GetComponent<LuckyRound_Mission>().obbs;
					StartCoroutine(ShowNextRound_Button());
				}
				
				else if (hitC.name == "Round_200")
				{
					gold_c = 200 * mission_Prefab.GetComponent<LuckyRound_Mission>().obbs;
					StartCoroutine(ShowNextRound_Button());
				}
				
				else if (hitC.name == "Round_100")
				{
					gold_c = 100 * mission_Prefab.GetComponent<LuckyRound_Mission>().obbs;
					StartCoroutine(ShowNextRound_Button());
				}
				
				else if (hitC.name == "Round_50")
				{
					gold_c = 50 * mission_Prefab.GetComponent<LuckyRound_Mission>().obbs;
					StartCoroutine(ShowNextRound_Button());
				}
				
				else if (hitC.name == "Round_10")
				{
					gold_c = 10 * mission_Prefab.GetComponent<LuckyRound_Mission>().obbs;
					StartCoroutine(ShowNextRound_Button());
				}
				
				else if (hitC.name == "Round_N")
				{
					// Round_N and any other part under the disc end the game and empty the pool;
					// gold_c stays 0, so no popup follows.
					StartCoroutine(mission_Prefab.GetComponent<LuckyRound_Mission>().GameOver());
					CleanGold();
				}
				
				else
				{
					StartCoroutine(mission_Prefab.GetComponent<LuckyRound_Mission>().GameOver());
					CleanGold();
				}

				// Counted for every part under Round_Disc, paying or not; BackWall and colliders
				// outside the disc are not counted.
				mission_Prefab.GetComponent<LuckyRound_Mission>().hitTimes += 1;
			}
			
			// No popup and no change to the pool for a zero payout or once the mission reports the
			// game over.
			if ((gold_c != 0) && !mission_Prefab.GetComponent<LuckyRound_Mission>().gameOver)
				DisplayScores();	
		}

		// Runs after every hit, misses included, so the background fits the current digit count.
		Scores_Label_Back_Size();

	}

	public virtual void Scores_Label_Back_Size()
	{
		// Each extra digit in gold adds 1 to the x scale: gold 100 has three digits and gives
		// 11.25. Values of 100000000 or more match no branch and keep the last scale.
		if (gold < 10)
			scores_Label_Back.transform.localScale = new Vector3(9.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);

		else if ((gold > 9) && (gold < 100))
			scores_Label_Back.transform.localScale = new Vector3(10.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);
		
		else if ((gold > 99) && (gold < 1000))
			scores_Label_Back.transform.localScale = new Vector3(11.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);
		
		else if ((gold > 999) && (gold < 10000))
			scores_Label_Back.transform.localScale = new Vector3(12.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);
		
		else if ((gold > 9999) && (gold < 100000))
			scores_Label_Back.transform.localScale = new Vector3(13.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);
		
		else if ((gold > 99999) && (gold < 1000000))
			scores_Label_Back.transform.localScale = new Vector3(14.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);
		
		else if ((gold > 999999) && (gold < 10000000))
			scores_Label_Back.transform.localScale = new Vector3(15.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);
		
		else if ((gold > 9999999) && (gold < 100000000))
			scores_Label_Back.transform.localScale = new Vector3(16.25f, scores_Label_Back.transform.localScale.y, scores_Label_Back.transform.localScale.z);
		
	}

	public virtual void DisplayScores()
	{
		gold_T = true;

		GameObject Current_Scores = (GameObject) Instantiate(Current_Scores_Prefab, transform.position, transform.rotation);
		
		// Parented under the object tagged ScoresUI, then reset to its origin and unit scale, so
		// the popup sits on that object wherever it was spawned.
		Current_Scores.transform.parent = GameObject.FindWithTag("ScoresUI").transform;
		
		Current_Scores.transform.localPosition = new Vector3(0, 0, 0);
		Current_Scores.transform.localScale = new Vector3(1, 1, 1);
		
		Current_Scores.GetComponent<UILabel>().text = gold_c + string.Empty;
		
		Color Current_Scores_Color;
		Current_Scores_Color = Current_Scores.GetComponent<UILabel>().color;
		// Alpha is forced to 1 so the popup shows even if the prefab's colour is faded.
		Current_Scores_Color.a = 1;
		Current_Scores.GetComponent<UILabel>().color = Current_Scores_Color;

		// A positive add_Gold queues a second, delayed popup and payout through the new popup's
		// LuckyRound_GetGold.
		if (mission_Prefab.GetComponent<LuckyRound_Mission>().add_Gold > 0)
			StartCoroutine(Current_Scores.GetComponent<LuckyRound_GetGold>().LuckRound_AddGold(mission_Prefab.GetComponent<LuckyRound_Mission>().add_Gold));
		
		// Logged before SetGold, so this is the pool without the current payout.
		print("Gold: " + gold);

		SetGold(gold_c);
	}

	/// <summary>
	/// Keeps the mission's gold in step with the pool. gold_run is taken from the new total, so the
	/// display climbs at about half the pool per second at a steady frame rate, and at least 1 a
	/// frame.
	/// </summary>
	public virtual void SetGold(int gold_c)
	{
		gold += gold_c;
		gold_T = true;

		mission_Prefab.GetComponent<LuckyRound_Mission>().gold = mission_Prefab.GetComponent<LuckyRound_Mission>().gold + gold_c;

		// E.g. gold 300 at a delta of 0.016 s gives 2.4, truncated to 2 a frame; the step is fixed
		// from the calling frame's delta and Update does not recompute it.
		gold_run = Mathf.Max(1, (int)((gold * Time.deltaTime) / 2));
	}

	public virtual void CleanGold()
	{
		// Empties both this pool and the mission's copy so the two stay equal.
		gold = 0;
		gold_T = true;

		mission_Prefab.GetComponent<LuckyRound_Mission>().gold = 0;
	}

	public virtual IEnumerator ShowNextRound_Button()
	{
		// The two-second wait holds back the next-round buttons after a paying hit.
		yield return new WaitForSeconds(2);
		mission_Prefab.GetComponent<LuckyRound_Mission>().Round_Buttion_Show();
	}

}
