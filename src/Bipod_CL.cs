/*
 * Drives a touch joystick that turns a camera. OnPress toggles the joystick: the first call
 * records the pointer's world position, and the next call switches it off and recentres the knob.
 * While it is on, each frame moves the knob by the pointer's offset times moveSpeed, on each axis
 * only while that offset is within 0.175. The knob position divided by 2.5 and scaled by
 * move_Cam_Speed is added to Cam_CL's yaw and subtracted from its pitch.
 */
using UnityEngine;
[System.Serializable]
public class Bipod_CL : MonoBehaviour {
 	public Trigger  trigger  =  Trigger.OnClick;				public GameObject camCL;
	public GameObject cameraUI;									public int onpress_T;
	public float moveSpeed;										public Vector3 tap_pos_Correct;
	public Vector3 joystick_CL_Pos;								public bool joystick_CL;
	public float moveX;											public float moveY;
	public float move_Cam_Speed;	
	
public virtual void Start (){
	// The great-grandparent must carry the camera that converts pointer positions.
	cameraUI = this.transform.parent.parent.parent.gameObject;
	camCL = GameObject.Find("Game_Cam/Shake_CL/Cam_CL");
}

public virtual void Update (){
	Vector3 p = cameraUI.camera.ScreenToWorldPoint(Input.mousePosition);
	if(joystick_CL == true){
		// With moveSpeed 10 and an offset of 0.1, the knob x becomes 1, so moveX is 0.4.
		if(Mathf.Abs(p.x - tap_pos_Correct.x) <= 0.175f){	float X1 = (p.x - tap_pos_Correct.x) * moveSpeed; 
		Vector3 xp = transform.localPosition;		xp.x = X1;	transform.localPosition = xp;
		}
		if(Mathf.Abs(p.y - tap_pos_Correct.y) <= 0.175f){	float Y1 = (p.y - tap_pos_Correct.y) * moveSpeed;
        p = transform.localPosition;			p.y = Y1;	transform.localPosition = p;
		}
		
		moveX = this.transform.localPosition.x / 2.5f;
		moveY = this.transform.localPosition.y / 2.5f;
		
		float tmpAng = 	camCL.transform.localEulerAngles.y + moveX * move_Cam_Speed;
		Vector3 tPos  = camCL.transform.localEulerAngles;		tPos.y = tmpAng;	camCL.transform.localEulerAngles = tPos;
		
		float hor1  = camCL.transform.localEulerAngles.x - moveY * move_Cam_Speed;
		Vector3 hPos  = camCL.transform.localEulerAngles;		hPos.x = hor1;	camCL.transform.localEulerAngles = hPos;
	}
}

public virtual void OnPress ( bool isPressed ){
    // isPressed is never read, so a press and a release each flip the state.
    if(onpress_T == 0){           onpress_T++;	Press_Action();
    }else{       onpress_T--;   	joystick_CL = false;	transform.localPosition = Vector3.zero;		moveX = 0; 	moveY = 0;
    }
}

public virtual void Press_Action (){	tap_pos_Correct = cameraUI.camera.ScreenToWorldPoint(Input.mousePosition); joystick_CL = true;
	}
}
