/*
 * Starts the Fire coroutine of the LuckyRound_fire component on the assigned cam object when the
 * button is pressed, and logs each shot.
 */
using UnityEngine;

[System.Serializable]
public class LuckyRound_Fire_UI : MonoBehaviour {
		
		public Trigger trigger =Trigger.OnClick;
		public GameObject cam;
		public GameObject camCL;
		public Color color_Default_Button;
		
		public virtual  void OnClick () {
		}
		
		/// <summary>
		/// Fires on the press; the release does nothing.
		/// </summary>
		public virtual  void OnPress (bool isPressed) {
			if (isPressed) Action();
		}
		
		public virtual  void Action () {
			StartCoroutine( ((LuckyRound_fire)cam.GetComponent(typeof(LuckyRound_fire))).Fire());
			Debug.Log("Fire!!!");
		}
	
	}
