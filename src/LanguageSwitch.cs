using UnityEngine;

/// <summary>
/// Sits on SwitchLanguage in the menu. language_T is the saved language (data column 2, row 16):
/// 1 English, anything else Chinese, which the menu labels show with cn_Font. It is read in Awake,
/// so the buttons that read it in their Start find it set.
/// </summary>
[System.Serializable]
public class LanguageSwitch : MonoBehaviour
{
	public TextAsset ddatabase;
	public UIFont cn_Font;
	public int language_T = 1;

	public virtual void Awake()
	{
		ddatabase = Resources.Load("Data/DATA_Data") as TextAsset;
		language_T = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 16);
	}
}
