/*
 * Gives a delayed bonus payout: LuckRound_AddGold, started by LuckyRound_GameScores.DisplayScores
 * on a newly spawned popup, waits a second, spawns another popup showing the bonus, adds it to the
 * pool through SetGold and plays a sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LuckyRound_GetGold : MonoBehaviour
{
	public GameObject gameManager_Prefab;
	
	public AudioClip audioClip;
	public float volume = 0.35f;
	public float pitch = 1;

	public virtual void Start()
	{
		gameManager_Prefab = GameObject.Find("GameManager");
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator LuckRound_AddGold(int correct)
	{
		// The wait also lets this new object's Start run, so gameManager_Prefab is set before it
		// is used below.
		yield return new WaitForSeconds(1);

		GameObject Current_Scores = (GameObject) Instantiate(gameManager_Prefab.GetComponent<LuckyRound_GameScores>().Current_Scores_Prefab, transform.position, transform.rotation);
		
		Current_Scores.transform.parent = GameObject.FindWithTag("ScoresUI").transform;
		
		Current_Scores.transform.localPosition = new Vector3(0, 0, 0);
		Current_Scores.transform.localScale = new Vector3(1, 1, 1);
		
		Current_Scores.GetComponent<UILabel>().text = correct + string.Empty;
		
		Color Current_Scores_Color;
		Current_Scores_Color = Current_Scores.GetComponent<UILabel>().color;
		Current_Scores_Color.a = 1;
		Current_Scores.GetComponent<UILabel>().color = Current_Scores_Color;

		gameManager_Prefab.GetComponent<LuckyRound_GameScores>().SetGold(correct);

		NGUITools.PlaySound(audioClip, volume , pitch);
	}

}
