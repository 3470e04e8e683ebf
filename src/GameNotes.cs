using UnityEngine;

/// <summary>
/// The notebook (object NoteBook) carries the chosen level and point from the menu into the level
/// scene and back; it is kept across scene loads. quit_Game_T and in_main tell the menu, when it
/// loads again, to skip the title fade and to open the level list.
/// </summary>
[System.Serializable]
public class GameNotes : MonoBehaviour
{
	public int level_Num = 1;
	public int point_Num = 1;
	public int last_Level_Num;
	public bool quit_Game_T;
	public bool in_main;

	/// <summary>
	/// A notebook made in the menu (where MainSC_Manager exists) comes from a level point that was
	/// tapped, so it starts that level; one made by a level scene that held none loads nothing.
	/// </summary>
	public virtual void Start()
	{
		DontDestroyOnLoad(gameObject);
		if (GameObject.Find("MainSC_Manager"))
			LoadLevel_GO();
	}

	public virtual void LoadLevel_GO()
	{
		Application.LoadLevel("Level_" + level_Num);
	}
}
