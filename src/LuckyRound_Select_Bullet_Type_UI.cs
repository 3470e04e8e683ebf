/*
 * Handles a click on one of three bullet-type buttons. Start finds the mission, game manager,
 * camera and dice objects by name, so it must run before OnClick. OnClick picks a branch by
 * bullet_Type. Each branch starts the dice coroutine and hides the parent panel. It then raises
 * the mission's spend and sets obbs. Finally it hands the matching bullet prefab to the camera's
 * fire component. The click sound plays in every case.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LuckyRound_Select_Bullet_Type_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	
	public GameObject gameMisson;
	public GameObject gameManager;	
	public GameObject player_Cam;
	
	public GameObject round_Dice;

	public int bullet_Type;
	
	public AudioClip audioClip;
	public float volume = 0.35f;
	public float pitch = 1.0f;

	public void Start () 
	{		
		gameMisson = GameObject.Find("GameMission");
		gameManager = GameObject.Find("GameManager");
		player_Cam = GameObject.Find("Cam");
				
		round_Dice = GameObject.Find("Round_Disc");
	}
	
	public void Update ()
	{		
	}
	
	public void OnClick()
    {
    	// Types 1, 2 and 3 map to a cost of 200, 400 or 600, obbs 1 to 3, and weapon_BulletType
    	// index 0 to 2. Any other value changes no state but still plays the sound.
    	if(bullet_Type == 1) 
    	{
    		Round_GO();
    		
    		gameMisson.GetComponent<LuckyRound_Mission>().spend += 200;
    		gameMisson.GetComponent<LuckyRound_Mission>().obbs = 1;
    		
    		player_Cam.GetComponent<LuckyRound_fire>().bullet_Prefab = gameManager.GetComponent<LuckyRound_GameManage>().weapon_BulletType[0];
    	}
    	else if(bullet_Type == 2) 
    	{
    		Round_GO();
    		
    		gameMisson.GetComponent<LuckyRound_Mission>().spend += 400;
    		gameMisson.GetComponent<LuckyRound_Mission>().obbs = 2;
    	
    		player_Cam.GetComponent<LuckyRound_fire>().bullet_Prefab = gameManager.GetComponent<LuckyRound_GameManage>().weapon_BulletType[1];
    	}
    	else if(bullet_Type == 3) 
    	{
    		Round_GO();
    		
    		gameMisson.GetComponent<LuckyRound_Mission>().spend += 600;
    		gameMisson.GetComponent<LuckyRound_Mission>().obbs = 3;
    	
    		player_Cam.GetComponent<LuckyRound_fire>().bullet_Prefab = gameManager.GetComponent<LuckyRound_GameManage>().weapon_BulletType[2];
    	}
    	
		NGUITools.PlaySound(audioClip, volume, pitch);
    }
    
    /// <summary>
    /// Starts the Round_Random_Set coroutine on this component, not on the dice object. It then
    /// fades the parent panel to zero alpha, so the parent must carry a UIPanelAlpha.
    /// </summary>
    public void Round_GO()
    {	
       	StartCoroutine(round_Dice.GetComponent<Round_Dice>().Round_Random_Set());
	
		transform.parent.GetComponent<UIPanelAlpha>().alpha = 0;
    }
}
