using UnityEngine;

/// <summary>
/// Saves a volume setting to the database asset and applies it to all game audio.
/// </summary>
public class VolumeSwitch : MonoBehaviour {

    public Trigger trigger = Trigger.OnClick;

    public TextAsset ddatabase;

    public GameObject cheakBox_Back;

    public int label_Num;

	// Update is called once per frame
	void Update () {
	
	}

    public void Action(int status)
    {
        UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 18, status);
        // AudioListener.volume runs from 0 to 1, so a status of 0 mutes everything and 1 plays at
        // full volume.
        AudioListener.volume = status;
    }


}
