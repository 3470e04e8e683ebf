/*
 * Adds the scene named by SceneName to the current one asynchronously and shows its progress on a
 * slider. On Android it checks the device ID first. If the cell read from the bundled data table
 * matches the ID, or holds a single space, loading goes ahead; any other value quits. Android also
 * needs a non-empty expansion file path, or no scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization.Json;



using UnityEngine;


[Serializable]
public class MainSC_Load : MonoBehaviour
{
	public string expPath;
	public string mainPath;
	public float progress;
    //如果你要增加或删除场景只需要关心这段代码
    public string SceneName;
	public GameObject loading_P;
	public AsyncOperation async = null;
	public TextAsset ddatabase;
	public string imei_ID;

		
	public virtual void  Start (){
		loading_P = GameObject.Find("Progress Bar");
        ddatabase = Resources.Load("Data/DATA_Data") as TextAsset;

        Debug.Log("deviceID = " + SystemInfo.deviceUniqueIdentifier);

        if (Application.platform == RuntimePlatform.Android)
        {
            imei_ID = SystemInfo.deviceUniqueIdentifier;
            string IMEI = UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase, 2, 19);
            Debug.Log("IMEI = " + imei_ID);
            // A single space marks an unset cell, so on first run this device's ID is written to
            // cell (2, 19) before loading.
            if (IMEI == " ")
            {
                UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase, 2, 19, imei_ID);
                CheakPath();
            }
            else if (IMEI == imei_ID)
            {
                CheakPath();
            }
            else
            {
                Application.Quit();
            }
        }
        else
        {
            StartCoroutine(Load_Level(SceneName));
        }

    }

    public virtual void  CheakPath (){
		expPath = GooglePlayDownloader.GetExpansionFilePath();

		if (!string.IsNullOrEmpty(expPath)) {
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			StartCoroutine(Load_Level(SceneName));
		}
	}

    public virtual void  Update (){
		if( async!=null && !async.isDone ){
			progress = async.progress;
			// Above half, 0.2 is added to the shown value, so a reported 0.6 displays as 0.8.
			if(progress >= 0.5f) progress += 0.2f;
			loading_P.GetComponent<UISlider>().sliderValue = progress;
			Debug.Log ("Loading... " + progress);
		}
	}
	
	public virtual IEnumerator  Load_Level ( string scencName  ){
        async = Application.LoadLevelAdditiveAsync(scencName);  
		yield return async;
	}

}
