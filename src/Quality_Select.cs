/*
 * Buttons named Quality_1 to Quality_3 act as a radio group for the graphics quality level, which
 * is stored in ddatabase at the entry addressed by 2 and 17. At Start, the button whose label_Num
 * matches the stored value activates itself and applies its level. A click clears all three flags,
 * activates this button, stores its label_Num and applies it.
 */
using UnityEngine;

[System.Serializable]
public class Quality_Select : MonoBehaviour
{
    public Trigger trigger = Trigger.OnClick;
    public TextAsset ddatabase;
    public GameObject background;
    public bool activation_T;
    public int label_Num;

	// Use this for initialization
    public virtual void Start()
    {
        background = gameObject.transform.Find("Background").gameObject;
        if (label_Num == UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 17))
            activation_T = true;
        Action();
    }
	public virtual void OnClick()
	{
		for (int q_s = 1; q_s <= 3; q_s++)
			(GameObject.Find("Quality_" + q_s).GetComponent(typeof(Quality_Select)) as Quality_Select).activation_T = false;
		activation_T = true;
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 17, label_Num);
		Action();
	}
    public virtual void Action()
    {
        if (activation_T)
        {
			// Values 1, 2 and 3 map to Fastest, Fast and Good; any other value leaves the quality
			// level as it is.
			if (label_Num == 1)
				QualitySettings.currentLevel = QualityLevel.Fastest;
			else if (label_Num == 2)
				QualitySettings.currentLevel = QualityLevel.Fast;
			else if (label_Num == 3)
				QualitySettings.currentLevel = QualityLevel.Good;
		}
	}
}
