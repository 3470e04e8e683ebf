using UnityEngine;

public class TimeCL : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // T slows the game to one percent of normal speed, G restores it.
        if (Input.GetKeyUp(KeyCode.T))
            Time.timeScale = 0.01f;

        if (Input.GetKeyUp(KeyCode.G))
            Time.timeScale = 1;
	}
}
