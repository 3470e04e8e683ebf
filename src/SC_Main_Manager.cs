/*
 * Runs a two-screen main menu: a logo fade-in and a pulsing touch prompt on the first screen, a
 * crossfade through a black overlay between the two screen panels, and switching of group, level
 * and equipment panels on the second. Start caches scene objects, stores the button positions and
 * hides most panels by setting their UIPanelAlpha to 0. Each frame, Update steps the crossfade,
 * then the logo and prompt animation, and then copies ChangeSCTime into the overlay's alpha.
 * Main_SC2_Back_CL and Group_Button_CL change the shown panels through Group_H, Level_H and the
 * View_H coroutine, with group_Num choosing the group and levelIn_T and startGame_T steering the
 * back action.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class SC_Main_Manager : MonoBehaviour
{
	public TextAsset ddatabase;
	public GameObject black01;
	public GameObject noteBook;
	public GameObject main_SC_01;
	public GameObject main_SC_02;
	public GameObject main_SC_back;
	public GameObject view_equip_H_Bullet;
	public GameObject view_equip_H_Pendant01;
	public GameObject view_equip_H_Pendant02;
	public GameObject view_equip_V_Weapons;
	/// <summary>
	/// Alpha of the black overlay, kept roughly in 0..1 by ChangeSC; Update writes it to black01
	/// every frame.
	/// </summary>
	public float ChangeSCTime;
	public bool ChangeSC_T;
	/// <summary>
	/// In the forward crossfade this is false while fading to black and true while fading out; the
	/// reverse crossfade uses the opposite values, so each direction ends with the value the other
	/// one starts from.
	/// </summary>
	public bool ChangeSC_B_T;
	/// <summary>
	/// Picks the crossfade direction: false runs the branch that reveals main_SC_02, true runs the
	/// branch that reveals main_SC_01.
	/// </summary>
	public bool back_T;
	public bool startGame_T;
	public GameObject button_01;
	public Vector3 button_01_pos;
	public GameObject button_02;
	public Vector3 button_02_pos;
	public GameObject button_03;
	public Vector3 button_03_pos;
	public GameObject button_04;
	public GameObject button_05;
	public Vector3 button_05_pos;
	public GameObject button_06;
	public Vector3 button_06_pos;
	public GameObject logo;
	public float logo_i;
	/// <summary>
	/// Rate of the logo fade-in in alpha per second; it starts at 0.1 and grows until it passes
	/// 0.25.
	/// </summary>
	public float logo_i_i;
	public bool ready_go_T;
	public bool backSC_cl_T;
	/// <summary>
	/// Alpha of the touch prompt label, swept up and down between 0 and 1; i_T is true while it
	/// rises.
	/// </summary>
	public float i;
	public bool i_T;
	public int point_Num;
	public int level_Num;
	public GameObject level;
	public int group_Num;
	public GameObject group;
	public bool levelIn_T;
	public bool view_Switch_T;
	public int weapon_Type;
	public int pendant01_Type;
	public int pendant02_Type;
	public int bullet_Type;
	
	public SC_Main_Manager()
	{
		// With these starting values the logo fades in slowly at first and the prompt pulse begins
		// by rising.
		this.logo_i_i = 0.1f;
		this.backSC_cl_T = true;
		this.i_T = true;
		this.point_Num = 1;
		this.level_Num = 1;
		this.group_Num = 1;
		this.weapon_Type = 1;
		this.pendant01_Type = 1;
		this.bullet_Type = 1;
	}
	
	public virtual void  Start()
	{
		// The screen does not sleep while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//Init
		noteBook = GameObject.Find("NoteBook");
		ddatabase = (TextAsset)Resources.Load("Data/DATA_Data");
		AudioListener.volume = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 18);
		black01 = GameObject.Find("Black01");
		main_SC_01 = GameObject.Find("Main_SC_01");
		main_SC_02 = GameObject.Find("Main_SC_02");
		main_SC_back = GameObject.Find("Main_BACK");
		view_equip_H_Bullet = GameObject.Find("UI_View_Equip_H_Bullet_1");
		view_equip_H_Pendant01 = GameObject.Find("UI_View_Equip_H_Pendant_1");
		view_equip_H_Pendant02 = GameObject.Find("UI_View_Equip_H_Pendant_2");
		view_equip_V_Weapons = GameObject.Find("UI_View_Equip_V_Weapon");
		button_01 = GameObject.Find("Button_Start");
		button_02 = GameObject.Find("Button_Info");
		button_03 = GameObject.Find("Button_Exit");
		button_04 = GameObject.Find("Label_TouchStart");
		button_05 = GameObject.Find("Button_language");
		button_06 = GameObject.Find("Button_ReadMe");
		logo = GameObject.Find("Main_LOGO");
		// Stays off until the logo fade-in finishes, so the back area can't be touched before
		// then.
		main_SC_back.collider.enabled = false;
		// These positions let ChangeSC put the buttons back after Main_Back_Anima has moved them.
		this.button_01_pos = button_01.transform.localPosition;
		this.button_02_pos = button_02.transform.localPosition;
		this.button_03_pos = button_03.transform.localPosition;
		this.button_05_pos = button_05.transform.localPosition;
		this.button_06_pos = button_06.transform.localPosition;
		((UIPanelAlpha)main_SC_02.GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Label_Item").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Buy_Panel_Pendant").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Buy_Panel_Weapon").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Options_Panel").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		{
			int i_group = 1;
			for (; i_group <= 5; i_group++)
			{
				((UIPanelAlpha)GameObject.Find("Group_" + i_group).GetComponent(typeof(UIPanelAlpha))).alpha = 0;
			}
		}
		((UIPanelAlpha)view_equip_H_Bullet.transform.Find("Label_Bullet").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)view_equip_H_Pendant01.transform.Find("Label_Pendant_1").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)view_equip_H_Pendant02.transform.Find("Label_Pendant_2").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)view_equip_V_Weapons.transform.Find("Label_Weapon").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Inform_Panel").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Level_button_1").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Level_button_2").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		((UIPanelAlpha)GameObject.Find("Level_Group").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		// The null check lets the scene run without a Loading_UI object.
		if (GameObject.Find("Loading_UI"))
		{
			((UIPanelAlpha)GameObject.Find("Loading_UI").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		}
		if (noteBook)
		{
			// A true value here skips the logo fade-in and starts the prompt pulse at once.
			this.ready_go_T = ((GameNotes)noteBook.GetComponent(typeof(GameNotes))).quit_Game_T;
			// When in_main is set, the menu goes straight into the crossfade with the level group
			// ready to show, and clearing the flag stops this from happening again.
			if (((GameNotes)noteBook.GetComponent(typeof(GameNotes))).in_main)
			{
				this.startGame_T = true;
				this.Main_SC2_Back_CL();
				((GameNotes)noteBook.GetComponent(typeof(GameNotes))).in_main = false;
			}
		}
	}
	
	public virtual void  Update()
	{
		// The crossfade runs first, then the logo animation, and the overlay alpha is written last
		// so it uses this frame's ChangeSCTime.
		this.ChangeSC();
		this.Main_SC1_Back_CL();
		this.black01.renderer.material.color = new Color(this.black01.renderer.material.color.r, this.black01.renderer.material.color.g, this.black01.renderer.material.color.b, this.ChangeSCTime);
	}
	
	public virtual void  Main_SC1_Back_CL()
	{
		if (this.backSC_cl_T)
		{
			// The fade speed grows by 0.075 per second while it is 0.25 or less, so the logo alpha
			// speeds up as it rises.
			if (!(this.logo_i_i > 0.25f))
			{
				this.logo_i_i = this.logo_i_i + (0.075f * Time.deltaTime);
			}
			if (!(this.logo_i >= 1) && !this.ready_go_T)
			{
				this.logo_i = this.logo_i + (this.logo_i_i * Time.deltaTime);
			}
			else
			{
				// Reached once the logo alpha hits 1, or at once if ready_go_T was already set;
				// the back collider is enabled from here on.
				this.ready_go_T = true;
				main_SC_back.collider.enabled = true;
			}
			this.logo.GetComponent<UITexture>().color = new Color(this.logo.GetComponent<UITexture>().color.r, this.logo.GetComponent<UITexture>().color.g, this.logo.GetComponent<UITexture>().color.b, this.logo_i);
			this.button_04.GetComponent<UILabel>().color = new Color(this.button_04.GetComponent<UILabel>().color.r, this.button_04.GetComponent<UILabel>().color.g, this.button_04.GetComponent<UILabel>().color.b, this.i);
			if (this.ready_go_T)
			{
				this.logo.GetComponent<UITexture>().color = new Color(this.logo.GetComponent<UITexture>().color.r, this.logo.GetComponent<UITexture>().color.g, this.logo.GetComponent<UITexture>().color.b, 1);
				// The prompt alpha ping-pongs at 1 per second: with i_T true it rises to 1, and
				// then i_T flips and it falls back to 0. For example, starting at i = 0, it
				// reaches 1 after about one second and returns to 0 a second later.
				if (!(this.i <= 0) && !this.i_T)
				{
					this.i = this.i - (1 * Time.deltaTime);
				}
				else
				{
					this.i_T = true;
				}
				if (!(this.i >= 1) && this.i_T)
				{
					this.i = this.i + (1 * Time.deltaTime);
				}
				else
				{
					this.i_T = false;
				}
			}
		}
	}
	
	public virtual IEnumerator  Main_Back_Anima()
	{
		// Clearing this stops Main_SC1_Back_CL, so the logo and prompt alphas stay at their last
		// values.
		this.backSC_cl_T = false;
		iTween.MoveAdd(this.button_04, new Hashtable{{"y", -0.75f}, {"time", 1}, {"EaseType", "easeOutQuart"}});
		iTween.MoveAdd(this.button_01, new Hashtable{{"x", -1.25f}, {"time", 0.5f}, {"EaseType", "easeOutQuart"}});
		// The 0.1 s waits make the buttons leave one after another, with the last two moving
		// together.
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(this.button_02, new Hashtable{{"x", -1.25f}, {"time", 0.5f}, {"EaseType", "easeOutQuart"}});
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(this.button_03, new Hashtable{{"x", -1.25f}, {"time", 0.5f}, {"EaseType", "easeOutQuart"}});
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(this.button_05, new Hashtable{{"x", -1.25f}, {"time", 0.5f}, {"EaseType", "easeOutQuart"}});
		iTween.MoveAdd(this.button_06, new Hashtable{{"x", -1.25f}, {"time", 0.5f}, {"EaseType", "easeOutQuart"}});
	}
	
	public virtual void  ChangeSC()
	{
		if (this.ChangeSC_T)
		{
			if (!this.back_T)
			{
				// The end check comes before the stepping, so a ChangeSCTime pushed below 0 on the
				// last frame ends the fade on the next frame and is reset to 0.
				if (!(this.ChangeSCTime >= 0))
				{
					this.ChangeSC_T = false;
					this.ChangeSCTime = 0;
					this.button_01.transform.localPosition = this.button_01_pos;
					this.button_02.transform.localPosition = this.button_02_pos;
					this.button_03.transform.localPosition = this.button_03_pos;
					this.button_05.transform.localPosition = this.button_05_pos;
					this.button_06.transform.localPosition = this.button_06_pos;
					// ChangeSC_B_T is left true, which is the state the reverse branch needs to
					// begin by fading to black.
					this.back_T = true;
				}
				if (!(this.ChangeSCTime >= 1) && !this.ChangeSC_B_T)
				{
					// A step of 10 per second takes about 0.1 s each way; at 60 fps this is about
					// 0.167 per frame, so full black takes about six frames.
					this.ChangeSCTime = this.ChangeSCTime + (10 * Time.deltaTime);
					((UIPanelAlpha)this.main_SC_01.GetComponent(typeof(UIPanelAlpha))).alpha = 0;
				}
				else if (!(this.ChangeSCTime < 1))
				{
					this.ChangeSC_B_T = true;
				}
				if (!(this.ChangeSCTime <= 0) && this.ChangeSC_B_T)
				{
					this.ChangeSCTime = this.ChangeSCTime - (10 * Time.deltaTime);
					((UIPanelAlpha)this.main_SC_02.GetComponent(typeof(UIPanelAlpha))).alpha = ((UIPanelAlpha)this.main_SC_02.GetComponent(typeof(UIPanelAlpha))).alpha + (10 * Time.deltaTime);
				}
			}
			else
			{
				if (!(this.ChangeSCTime >= 0))
				{
					this.ChangeSC_T = false;
					this.back_T = false;
					this.ChangeSCTime = 0;
					main_SC_back.collider.enabled = false;
					// The reverse crossfade ends by starting the button slide-out, and only once
					// ChangeSCTime has dropped back below 0.
					this.StartCoroutine(this.Main_Back_Anima());
					this.back_T = false;
				}
				if (!(this.ChangeSCTime >= 1) && this.ChangeSC_B_T)
				{
					this.ChangeSCTime = this.ChangeSCTime + (10 * Time.deltaTime);
					((UIPanelAlpha)this.main_SC_02.GetComponent(typeof(UIPanelAlpha))).alpha = 0;
				}
				else if (!(this.ChangeSCTime < 1))
				{
					this.ChangeSC_B_T = false;
				}
				if (!(this.ChangeSCTime <= 0) && !this.ChangeSC_B_T)
				{
					this.ChangeSCTime = this.ChangeSCTime - (10 * Time.deltaTime);
					((UIPanelAlpha)this.main_SC_01.GetComponent(typeof(UIPanelAlpha))).alpha = ((UIPanelAlpha)this.main_SC_01.GetComponent(typeof(UIPanelAlpha))).alpha + (10 * Time.deltaTime);
				}
			}
		}
	}
	
	public virtual void  Group_Button_CL()
	{
		if (this.levelIn_T)
		{
			// Calling Level_H both here and below does the same work twice; the branch's only
			// added effect is clearing levelIn_T.
			Level_H();
			this.levelIn_T = false;
		}
		Level_H();
		// StartCoroutine runs View_H at once up to its first yield, so any part of it that runs
		// before that sees this.group as it was before the Find below.
		this.StartCoroutine(this.View_H());
		Group_H();
		this.group = GameObject.Find("Group_" + this.group_Num);
		((UIPanelAlpha)this.group.GetComponent(typeof(UIPanelAlpha))).alpha = 1;
		if (this.group_Num == 1)
		{
			((UIPanelAlpha)this.group.GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			// Group 1 holds the level buttons, so they are refreshed after Level_update's short
			// wait.
			this.StartCoroutine(this.Level_update());
		}
	}
	
	public virtual void  Main_SC2_Back_CL()
	{
		if (!this.levelIn_T)
		{
			// Outside the level view, the back action starts a crossfade and resets the selection
			// to group 1.
			this.ChangeSC_T = true;
			Group_H();
			this.group_Num = 1;
			this.group = GameObject.Find("Group_" + this.group_Num);
			this.StartCoroutine(this.View_H());
		}
		else
		{
			// Inside the level view, the back action returns to the level group if group 1 is
			// current, and then leaves the level view.
			if (this.group_Num == 1)
			{
				this.startGame_T = true;
				((UIPanelAlpha)GameObject.Find("Level_Group").GetComponent(typeof(UIPanelAlpha))).alpha = 1;
				this.StartCoroutine(this.Level_update());
			}
			this.levelIn_T = false;
			Level_H();
		}
	}
	
	public virtual void  Level_H()
	{
		{
			int i_level = 1;
			// Covers Level_button_1 and Level_button_2 only, because the bound is < 3.
			for (; i_level < 3; i_level++)
			{
				((UIPanelAlpha)GameObject.Find("Level_button_" + i_level).GetComponent(typeof(UIPanelAlpha))).alpha = 0;
			}
		}
	}
	
	public virtual IEnumerator  Level_update()
	{
		// Waits 0.1 s before asking Level_1 and Level_2 to refresh.
		yield return new WaitForSeconds(0.1f);
		{
			int i_update = 1;
			for (; i_update < 3; i_update++)
			{
				((SC_Main_Button_Level)GameObject.Find("Level_" + i_update).GetComponent(typeof(SC_Main_Button_Level))).LevelUpdata();
			}
		}
	}
	
	public virtual void  Group_H()
	{
		{
			int i_group = 1;
			for (; i_group <= 5; i_group++)
			{
				((UIPanelAlpha)GameObject.Find("Group_" + i_group).GetComponent(typeof(UIPanelAlpha))).alpha = 0;
			}
		}
	}
	
	public virtual IEnumerator  View_H()
	{
		// Group 3 shows the equipment labels and keeps visible only the pendant and bullet entries
		// for the stored weapon type; view_Switch_T records this so that leaving group 3 shows all
		// entries again.
		if (this.group_Num == 3)
		{
			view_Switch_T = true;
			((UIPanelAlpha)view_equip_H_Bullet.transform.Find("Label_Bullet").GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			((UIPanelAlpha)view_equip_H_Pendant01.transform.Find("Label_Pendant_1").GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			((UIPanelAlpha)view_equip_H_Pendant02.transform.Find("Label_Pendant_2").GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			((UIPanelAlpha)view_equip_V_Weapons.transform.Find("Label_Weapon").GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			// The stored value is decrypted and then parsed as an integer; the lookups below
			// expect it to be 1 to 5, the range the loop covers.
			weapon_Type = UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase, 2, 11)));
			// The rest of this branch runs on the next frame.
			yield return null;
			{
				int i_1 = 1;
				for (; i_1 <= 5; i_1++)
				{
					((UIPanelAlpha)GameObject.Find("Pendant_1_Weapon_" + i_1).GetComponent(typeof(UIPanelAlpha))).alpha = 0;
					((UIPanelAlpha)GameObject.Find("Pendant_2_Weapon_" + i_1).GetComponent(typeof(UIPanelAlpha))).alpha = 0;
					((UIPanelAlpha)GameObject.Find("Bullet_Weapon_" + i_1).GetComponent(typeof(UIPanelAlpha))).alpha = 0;
				}
			}
			((UIPanelAlpha)GameObject.Find("Pendant_1_Weapon_" + this.weapon_Type).GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			((UIPanelAlpha)GameObject.Find("Pendant_2_Weapon_" + this.weapon_Type).GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			((UIPanelAlpha)GameObject.Find("Bullet_Weapon_" + this.weapon_Type).GetComponent(typeof(UIPanelAlpha))).alpha = 1;
		}
		else
		{
			if (this.view_Switch_T)
			{
				{
					int i_2 = 1;
					for (; i_2 <= 5; i_2++)
					{
						((UIPanelAlpha)GameObject.Find("Pendant_1_Weapon_" + i_2).GetComponent(typeof(UIPanelAlpha))).alpha = 1;
						((UIPanelAlpha)GameObject.Find("Pendant_2_Weapon_" + i_2).GetComponent(typeof(UIPanelAlpha))).alpha = 1;
						((UIPanelAlpha)GameObject.Find("Bullet_Weapon_" + i_2).GetComponent(typeof(UIPanelAlpha))).alpha = 1;
					}
				}
				this.view_Switch_T = false;
			}
			((UIPanelAlpha)view_equip_H_Bullet.transform.Find("Label_Bullet").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
			((UIPanelAlpha)view_equip_H_Pendant01.transform.Find("Label_Pendant_1").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
			((UIPanelAlpha)view_equip_H_Pendant02.transform.Find("Label_Pendant_2").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
			((UIPanelAlpha)view_equip_V_Weapons.transform.Find("Label_Weapon").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		}
		if (this.group_Num == 4)
		{
			((UIPanelAlpha)GameObject.Find("Label_Item").GetComponent(typeof(UIPanelAlpha))).alpha = 1;
		}
		else
		{
			((UIPanelAlpha)GameObject.Find("Label_Item").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		}
		if (this.group_Num == 1)
		{
			if (this.startGame_T)
			{
				// With startGame_T set, the level group and the current group appear one frame
				// later; without it, both are hidden at once.
				yield return null;
				((UIPanelAlpha)GameObject.Find("Level_Group").GetComponent(typeof(UIPanelAlpha))).alpha = 1;
				((UIPanelAlpha)this.group.GetComponent(typeof(UIPanelAlpha))).alpha = 1;
			}
			else
			{
				((UIPanelAlpha)GameObject.Find("Level_Group").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
				((UIPanelAlpha)this.group.GetComponent(typeof(UIPanelAlpha))).alpha = 0;
			}
		}
		else
		{
			((UIPanelAlpha)GameObject.Find("Level_Group").GetComponent(typeof(UIPanelAlpha))).alpha = 0;
		}
		yield break;
	}
	
	/// <summary>
	/// Passes the text to AESEncrypt.DecryptString and returns its result.
	/// </summary>
	public virtual string DecryptString(string code)
	{
		return AESEncrypt.DecryptString(code);
	}
	
	public virtual string EncryptString(string tx)
	{
		// Passes the text to AESEncrypt.EncryptString and returns its result.
		return AESEncrypt.EncryptString(tx);
	}
}
