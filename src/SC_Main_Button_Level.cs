/*
 * A level-select button for level_Num. Start loads two databases from Resources, reads this
 * level's point total and its finished points (decrypted with AES before parsing), and picks the
 * English or Chinese name. Update unlocks the button once the button named Level_(level_Num - 1)
 * has finished all its points, then keeps the label current. A click on an unlocked button
 * switches panels and tells the main manager the chosen level and group.
 */
using UnityEngine;

[System.Serializable]
public class SC_Main_Button_Level : MonoBehaviour
{
    public Trigger trigger = Trigger.OnClick;
	public TextAsset data_database;
	public TextAsset ddatabase;
	public UIAtlas texture01_Atlas;

	public GameObject mainManager;
	public GameObject SuperiorLevel;
	public GameObject languageSwitch;
	public GameObject group;
	public GameObject level;
	public GameObject level_texture;
	public GameObject level_background;
	public GameObject level_Label;
	/// <summary>
	/// level_Num starts at 1 and database lookups use level_Num - 1, so level 3 reads entry 2 and
	/// watches Level_2.
	/// </summary>
	public int level_Num = 1;
	public int level_Num_P;
	public int level_Num_P_F;
	public string level_Name;
	public string level_Name_EN;
	public string level_Name_CN;
	public int group_Num = 1;
	public bool level_Unlock_T;
	
	public virtual void Start()
	{
		data_database = Resources.Load("Data/DATA_Data") as TextAsset;
		ddatabase = Resources.Load("Data/LEVEL_P_Finish") as TextAsset;
		mainManager = GameObject.Find("MainSC_Manager");
		languageSwitch = GameObject.Find("SwitchLanguage");
		SuperiorLevel = GameObject.Find("Level_" + (level_Num - 1));
		level_texture = gameObject.transform.Find("Texture").gameObject;
		level_background = gameObject.transform.Find("Background").gameObject;
		level_Label = gameObject.transform.Find("Label").gameObject;
		level_Num_P = UniDDatabaseCs.GetIntWhereColumnRowEquals(ddatabase, 0, level_Num - 1);
		// The finished count is stored encrypted; if it doesn't decrypt to an integer, int.Parse
		// throws and the rest of Start is skipped.
		level_Num_P_F = int.Parse((DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase, 2, level_Num - 1))));
		// A stored 1 selects English; any other value selects Chinese and swaps the label font to
		// the language switch's cn_Font.
		if (UniDDatabaseCs.GetFloatWhereColumnRowEquals(data_database, 2, 16) == 1)
			level_Name = level_Name_EN;
		else
		{
			level_Name = level_Name_CN;
			(level_Label.GetComponent(typeof(UILabel)) as UILabel).font = (languageSwitch.GetComponent(typeof(LanguageSwitch)) as LanguageSwitch).cn_Font;
		}
	}
	
	
    public virtual void Update()
	{
		if (!level_Unlock_T)
		{
			// With the previous button at, say, 11/11, this button unlocks. If no object of that
			// name exists, the level stays locked unless level_Unlock_T was already true.
			if (SuperiorLevel && (SuperiorLevel.GetComponent(typeof(SC_Main_Button_Level)) as SC_Main_Button_Level).level_Num_P_F ==
			    (SuperiorLevel.GetComponent(typeof(SC_Main_Button_Level)) as SC_Main_Button_Level).level_Num_P)
			{
				level_Unlock_T = true;
				LevelUpdata();
			}
		}
		else
			LevelUpdata();
	}
	
	
    public virtual void OnClick()
    {
		// Locked buttons ignore clicks.
		if (trigger == Trigger.OnClick && level_Unlock_T)
			Action();
	}
	
	
    public virtual void Action()
    {
		group = GameObject.Find("Level_Group");
		// Hides Level_Group and shows this level's panel via UIPanelAlpha, then hands the level
		// and group numbers to the manager.
		level = GameObject.Find("Level_button_" + level_Num);
		(group.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 0;
		(level.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 1;
		(mainManager.GetComponent(typeof(SC_Main_Manager)) as SC_Main_Manager).levelIn_T = true;
		(mainManager.GetComponent(typeof(SC_Main_Manager)) as SC_Main_Manager).level_Num = level_Num;
		(mainManager.GetComponent(typeof(SC_Main_Manager)) as SC_Main_Manager).group_Num = group_Num;
	}
	
	
	public virtual string DecryptString(string code)
	{
		return AESEncrypt.DecryptString(code);
	}
	public virtual string EncryptString(string tx)
	{
		return AESEncrypt.EncryptString(tx);
	}
	

	/// <summary>
	/// An unlocked level shows its name with its finished points out of its points (e.g. "3/11")
	/// on a white background; a locked one shows its name alone, greyed. The manager's refresh
	/// calls this on locked levels too.
	/// </summary>
	public virtual void LevelUpdata()
	{
		if (level_Unlock_T)
		{
			(level_Label.GetComponent(typeof(UILabel)) as UILabel).text = level_Name + " " + level_Num_P_F + "/" + level_Num_P;
			(level_background.GetComponent(typeof(UISprite)) as UISprite).color = Color.white;
		}
		else
		{
			(level_Label.GetComponent(typeof(UILabel)) as UILabel).text = level_Name;
			(level_background.GetComponent(typeof(UISprite)) as UISprite).color = new Color(0.4f, 0.4f, 0.4f, 1);
		}
	}
}
