/*
 * Runs one numbered point button on a level map. At start it reads this level's finish value from
 * an encrypted table and this point's rating from a second table. Each frame it checks whether the
 * point is reachable, and unlocks and shows it once. A click on an unlocked point passes its level
 * and point numbers to the main manager and to a single shared NoteBook object.
 */
using UnityEngine;


[System.Serializable]
public class SC_Main_Button_Level_Point : MonoBehaviour{

	public Trigger trigger;


	public TextAsset  ddatabase;
	public TextAsset  ratingDdatabase;

	public GameObject mainManager;  
	public GameObject point_background;
	public GameObject point_label;
	public GameObject rating_label;	
	public GameObject note_Book_Prefab;
	public GameObject note;


	/// <summary>
	/// level_Num is one-based, and table rows are read at level_Num-1, so level 1 uses row 0.
	/// </summary>
	public int level_Num = 1;
	public int point_Num = 1;
	/// <summary>
	/// Value from the finish table for this level, which Update compares against point_Num to
	/// decide unlocking.
	/// </summary>
	public int point_Num_F;


	public bool point_Unlock;

	public int rating_Num;


	public SC_Main_Button_Level_Point () {
		trigger = Trigger.OnClick;
	}

	// Use this for initialization
	public void Start () {

		mainManager = GameObject.Find("MainSC_Manager");

		ddatabase = (TextAsset)Resources.Load("Data/LEVEL_P_Finish");
		// The cell is stored encrypted, so it is decrypted before parsing. int.Parse throws if the
		// decrypted text is not an integer.
		point_Num_F = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase,2,level_Num-1)));

		point_background = transform.Find ("Background").gameObject;
		point_label = transform.Find ("Label").gameObject;
		rating_label = transform.Find ("Rating").gameObject;
		
		((UILabel)rating_label.GetComponent(typeof(UILabel))).text = string.Empty;
		// The rating column is point_Num+1, so point 1 reads column 2 of row level_Num-1.
		rating_Num = UniDDatabaseCs.GetIntWhereColumnRowEquals(ratingDdatabase, point_Num+1, level_Num-1);

	}
	
	// Update is called once per frame
	public void Update () {
		// Example: point 3 unlocks once point_Num_F is at least 2, and point 1 unlocks at 0. The
		// flag makes the unlock and PointUpdata run only once.
		if(!point_Unlock && point_Num_F>=point_Num-1)
		{
			point_Unlock = true;
			PointUpdata();
		}

	}



	public void OnClick () {

		if (trigger == Trigger.OnClick && point_Unlock) {

			Action ();

		}
	}


	public void Action () {

		((SC_Main_Manager)mainManager.GetComponent(typeof(SC_Main_Manager))).point_Num = point_Num;
		((SC_Main_Manager)mainManager.GetComponent(typeof(SC_Main_Manager))).level_Num = level_Num;

		// Only one NoteBook is kept. A new one is named so later clicks find it, and only an
		// existing one is asked to load the level.
		if(!GameObject.Find("NoteBook"))
		{
			note = (GameObject)Instantiate (note_Book_Prefab, transform.position, transform.rotation);
			note.name = "NoteBook";

			((GameNotes)note.GetComponent(typeof(GameNotes))).level_Num = level_Num;
			((GameNotes)note.GetComponent(typeof(GameNotes))).point_Num = point_Num;
		}
		else
		{
			note = GameObject.Find ("NoteBook");
			
			((GameNotes)note.GetComponent(typeof(GameNotes))).level_Num = level_Num;
			((GameNotes)note.GetComponent(typeof(GameNotes))).point_Num = point_Num;
			
			((GameNotes)note.GetComponent(typeof(GameNotes))).LoadLevel_GO ();
		}


	}
	public string DecryptString (string code) {

		return AESEncrypt.DecryptString (code);
	}

	public string EncryptString (string tx) {
		
		return AESEncrypt.EncryptString (tx);
	}

	/// <summary>
	/// Shows the point open: its number, the background lit, and its rating letter (1 D, 2 C,
	/// 3 B, 4 A, 5 S; none before a finish).
	/// </summary>
	public void PointUpdata () {

		((UILabel)point_label.GetComponent(typeof(UILabel))).text = point_Num + string.Empty;
		((UISprite)point_background.GetComponent(typeof(UISprite))).color = Color.white;
		string rating = string.Empty;
		if (rating_Num == 1) rating = "D";
		if (rating_Num == 2) rating = "C";
		if (rating_Num == 3) rating = "B";
		if (rating_Num == 4) rating = "A";
		if (rating_Num == 5) rating = "S";
		((UILabel)rating_label.GetComponent(typeof(UILabel))).text = rating;
	}
}
