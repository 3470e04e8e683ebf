using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on GameMission. Takes the level and point from the notebook, marks the tutorial and
/// raises startGo (the targets start moving) once the start panel has faded.
/// </summary>
[System.Serializable]
public class Level_CL : MonoBehaviour
{
	public GameObject gameManager;
	public GameObject Start_Panel;

	// Kept when the level is loaded without a notebook.
	public int level_Num = 1;
	public int level_Point = 1;

	/// <summary>
	/// -1 in a normal mission; 0 in the tutorial (level 1, point 1), which shows the tutorial range
	/// card, keeps the zeroing button hidden and repeats the target prompts.
	/// </summary>
	public int teachMod = -1;

	public bool startGo;

	/// <summary>
	/// Awake, so GameManage.Start already reads the notebook's level and point.
	/// </summary>
	public virtual void Awake()
	{
		GameObject note_Book = GameObject.Find("NoteBook");
		if (note_Book)
		{
			level_Num = note_Book.GetComponent<GameNotes>().level_Num;
			level_Point = note_Book.GetComponent<GameNotes>().point_Num;
		}
		if (level_Num == 1 && level_Point == 1)
			teachMod = 0;
	}

	/// <summary>
	/// Waits one frame so the tutorial card replaces the range card GameManage.Start fills.
	/// </summary>
	public virtual IEnumerator Start()
	{
		gameManager = GameObject.Find("GameManager");
		Start_Panel = GameObject.Find("Start_Panel");

		yield return null;

		if (teachMod > -1)
			gameManager.GetComponent<GameManage>().Teach_RangeCard();
	}

	public virtual void Update()
	{
		// The start panel fades by 0.15 alpha per second, about 6.7 seconds from full; then the
		// targets start, once.
		if (Start_Panel.GetComponent<UIPanelAlpha>().alpha > 0 && !startGo)
			Start_Panel.GetComponent<UIPanelAlpha>().alpha = Start_Panel.GetComponent<UIPanelAlpha>().alpha - Time.deltaTime * 0.15f;
		else
			startGo = true;
	}
}
