using UnityEngine;

/// <summary>
/// Shows two text fields; the button encrypts the first with AESEncrypt and writes the result into
/// the second, which LoadEncryptingCode can also fill.
/// </summary>
public class TestInputText : MonoBehaviour {

    public string stringToEdit = "Please enter a string";

    public string returnString;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        stringToEdit = GUILayout.TextField(stringToEdit, GUILayout.Width(300), GUILayout.Height(25));
        returnString = GUILayout.TextField(returnString, GUILayout.Width(300), GUILayout.Height(25));

        if (GUILayout.Button("commit", GUILayout.Height(50)))
        {
            // The result replaces anything typed into the second field and is also written to the
            // log.
            returnString = AESEncrypt.EncryptString(stringToEdit);
            Debug.Log("codeID = " + returnString);
        }
    }

    public void LoadEncryptingCode(string codeID)
    {
        Debug.Log("codeID = " + codeID);
        returnString = codeID;
    }
}
