/*
 * Ends the game on click by starting the GameOver coroutine of the LuckyRound_Mission component
 * found by Start on the GameMission object.
 */
using UnityEngine;

[System.Serializable]
public class LuckyRound_CheakOut_UI : MonoBehaviour {
		
		public Trigger trigger =Trigger.OnClick;
		public GameObject gameMisson;
		
		public virtual  void Start () {
			gameMisson = GameObject.Find("GameMission");
		}
		
		public virtual  void Update () {
		}
		
		public virtual  void OnClick () {
			
		StartCoroutine(((LuckyRound_Mission)gameMisson.GetComponent(typeof(LuckyRound_Mission))).GameOver());
		
		}
	
	}
