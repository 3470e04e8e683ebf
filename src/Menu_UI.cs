using System.Collections;
using UnityEngine;

/// <summary>
/// Quit button of the game-over screen. Saves through the scene's manager (GameManage in a
/// mission, LuckyRound_GameManage in the lucky round), marks the notebook so the menu opens the
/// level list, and loads the menu. The managers start QuitGame on Escape after game over.
/// </summary>
[System.Serializable]
public class Menu_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;

	public virtual void OnClick()
	{
		if (trigger == Trigger.OnClick)
			StartCoroutine(QuitGame());
	}

	public virtual IEnumerator QuitGame()
	{
		GameObject gameManager = GameObject.Find("GameManager");
		GameManage gameManage = gameManager.GetComponent<GameManage>();
		IEnumerator save = gameManage ? gameManage.Update_UniDDatabase() : gameManager.GetComponent<LuckyRound_GameManage>().Update_UniDDatabase();
		// The save runs here step by step, so the scene is left only once it has been written.
		while (save.MoveNext())
			yield return save.Current;
		GameNotes notes = GameObject.Find("NoteBook").GetComponent<GameNotes>();
		notes.quit_Game_T = true;
		notes.in_main = true;
		Application.LoadLevel("Main_SC");
	}
}
