using UnityEngine;

/// <summary>
/// Sits on Label_Scores in the lucky round. language_T is the saved language (data column 2, row
/// 16): 1 English, anything else Chinese. It is read in Awake, before the first Update of
/// LuckyRound_GameScores reads it.
/// </summary>
[System.Serializable]
public class LanguageSwitchGame : MonoBehaviour
{
	public TextAsset ddatabase;
	public int language_T = 1;

	public virtual void Awake()
	{
		ddatabase = Resources.Load("Data/DATA_Data") as TextAsset;
		language_T = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 16);
	}
}
