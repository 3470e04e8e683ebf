// The menu scene Main_SC: the title screen, the panel screen with its five groups (1 level list,
// 2 player record and gold exchange, 3 equipment, 4 shop and backpack, 5 options), the buy panels
// and the notices. Objects are named as the menu scripts look them up; panels show and hide by
// their alpha, as the UI kit's panels do.
using System;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	static partial void RegisterMenu() { Engine.RegisterScene("Main_SC", BuildMenu); }

	static readonly Color Grey = new Color(0.4f, 0.4f, 0.4f, 1);

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(Obj(name, parent));
		label.text = text;
		return label;
	}

	// A tappable widget: a box collider and its script.
	static T Button<T>(string name, GameObject parent, float x = 0, float y = 0) where T : Component
	{
		return Add<T>(At(Box(name, parent, Vector3.zero, new Vector3(0.4f, 0.15f, 0.01f)), x, y, 0));
	}

	static GameObject Panel(string name, GameObject parent = null) { return Obj(name, parent, typeof(UIPanelAlpha)); }

	// An equipment button's look: Background, Label, then the extra labels it finds.
	static void Look(GameObject button, params string[] labels)
	{
		Obj("Background", button, typeof(UISprite));
		Label("Label", button);
		foreach (string l in labels) Label(l, button);
	}

	static void BuildMenu()
	{
		TextAsset data = Table("DATA_Data");
		Add<LanguageSwitch>(Obj("SwitchLanguage")).cn_Font = Prefab(Obj("Font_CN", null, typeof(UIFont))).GetComponent<UIFont>();
		Obj("Camera", null, typeof(Camera)).GetComponent<Camera>().orthographic = true;
		Obj("Black01", null, typeof(Renderer)).GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
		Obj("MainSC_Manager", null, typeof(SC_Main_Manager));
		Obj("IABAndroidManager", null, typeof(IAB_Item_Receiver));
		GameObject noteBook = Prefabs.NoteBook();

		// Title screen: logo, prompt, and the buttons that slide in from the right.
		GameObject title = Panel("Main_SC_01");
		Obj("Main_LOGO", title, typeof(UITexture)).GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
		Box("Main_BACK", title, Vector3.zero, new Vector3(3, 2, 0.01f));
		TouchtoStart touch = Button<TouchtoStart>("Label_TouchStart", title, 0, -0.6f);
		touch.gameObject.AddComponent<UILabel>().text = "Touch to start";
		Button<SC_Main_Button_Back>("Button_Start", title, 2, 0.4f).start_Button_T = true;
		At(Box("Button_Info", title, Vector3.zero, Vector3.one), 2, 0.2f, 0);
		Button<SC_Main_Button_Exit>("Button_Exit", title, 2, 0);
		At(Box("Button_language", title, Vector3.zero, Vector3.one), 2, -0.2f, 0);
		Button<ReadMe>("Button_ReadMe", title, 2, -0.4f);
		Panel("ReadMe_Panel").GetComponent<UIPanelAlpha>().alpha = 0;

		// Panel screen: back, the group tabs, the item label and the groups.
		GameObject menu = Panel("Main_SC_02");
		Button<SC_Main_Button_Back>("Button_Back", menu, -1.3f, 0.9f);
		for (int g = 1; g <= 5; g++) Button<SC_Main_Button_Menu>("Button_Group_" + g, menu, -1.3f, 0.7f - 0.2f * g).group_Num = g;
		Panel("Label_Item", menu);
		GameObject[] group = new GameObject[6];
		for (int g = 1; g <= 5; g++) group[g] = Panel("Group_" + g, menu);

		// Group 1: the levels, each with a list of its 11 points.
		GameObject levels = Panel("Level_Group", group[1]);
		TextAsset rating = Table("Level_Rating");
		for (int l = 1; l <= 2; l++)
		{
			SC_Main_Button_Level level = Button<SC_Main_Button_Level>("Level_" + l, levels, 0, 0.4f - 0.3f * l);
			level.level_Num = l;
			level.level_Name_EN = "Level " + l;
			level.level_Name_CN = "第" + l + "关";
			level.level_Unlock_T = l == 1;
			Obj("Texture", level.gameObject, typeof(UITexture));
			Look(level.gameObject);
			level.transform.Find("Background").GetComponent<UISprite>().color = Grey;
			GameObject points = Panel("Level_button_" + l, group[1]);
			for (int p = 1; p <= 11; p++)
			{
				SC_Main_Button_Level_Point point = Button<SC_Main_Button_Level_Point>("Point_" + p, points, -1 + 0.2f * p, 0);
				point.level_Num = l;
				point.point_Num = p;
				point.ratingDdatabase = rating;
				point.note_Book_Prefab = noteBook;
				Look(point.gameObject, "Rating");
				point.transform.Find("Background").GetComponent<UISprite>().color = Grey;
			}
		}

		// Group 2: the player record, and the gold packs sold through billing.
		DisplayData record = Add<DisplayData>(group[2]);
		record.ddatabase = data;
		record.ratingDdatabase = rating;
		record.levelDdatabase = Table("LEVEL_P_Finish");
		Func<string, GameObject> detail = n => Label("Label_Title_" + n + "_Detail", group[2]).gameObject;
		detail("Gold");
		detail("Scores");
		record.shotFired_detail = detail("ShotFired");
		record.hitTarget_detail = detail("HitTarget");
		record.hitPercentage_detail = detail("HitPercentage");
		record.lv_num_detail = detail("Level");
		record.playTime_detail = detail("PlayTime");
		record.rating_detail = detail("Rating");
		record.exp_detail = Obj("Exp_Bar", group[2], typeof(UISlider));
		for (int e = 1; e <= 4; e++)
		{
			Buy_Exchange exchange = Button<Buy_Exchange>("Exchange_" + e, group[2], 0.8f, 0.6f - 0.2f * e);
			exchange.item_Num = e;
			exchange.group_2 = group[2];
			Label("Label", exchange.gameObject, "Gold pack " + e);
		}

		// Group 3: weapons, and per weapon its sights (pendant 1), attachments (pendant 2) and bullets.
		GameObject weapons = View("UI_View_Equip_V_Weapon", "Label_Weapon", group[3]);
		string[] rifle = { "", "Hunter", "Ranger", "Marksman", "Warden", "Longbow" };
		for (int w = 1; w <= 5; w++)
		{
			Equip_Weapon weapon = Button<Equip_Weapon>("Weapon_Button_" + w, weapons, -1, 0.6f - 0.25f * w);
			weapon.weapon_Num = w;
			weapon.weapon_ID = "Weapon_" + w;
			weapon.weapon_Name_EN = rifle[w];
			weapon.weapon_Name_CN = "步枪" + w;
			weapon.weapon_Info_EN = "Bolt-action rifle " + w;
			weapon.weapon_Info_CN = "栓动步枪" + w;
			Look(weapon.gameObject, "Label_Locked");
			Obj("Texture_Back", weapon.gameObject, typeof(UISprite));
		}
		string[] bullet = { "", "Standard Round", "Match Grade", "Armor Piercing", "Hollow Point", "Subsonic" };
		for (int t = 1; t <= 3; t++)
		{
			string kind = t < 3 ? "Pendant_" + t : "Bullet";
			GameObject view = View(t < 3 ? "UI_View_Equip_H_Pendant_" + t : "UI_View_Equip_H_Bullet_1", "Label_" + (t < 3 ? kind : "Bullet"), group[3]);
			for (int w = 1; w <= 5; w++)
			{
				GameObject list = Panel(kind + "_Weapon_" + w, view);
				for (int i = 1; i <= 5; i++)
				{
					GameObject b = At(Box("Weapon_" + w + "_" + kind + "_Button_" + i, list, Vector3.zero, new Vector3(0.3f, 0.3f, 0.01f)), -1 + 0.35f * i, 0, 0);
					Look(b, "Info_Label");
					if (t < 3)
					{
						Equip_Pendant p = Add<Equip_Pendant>(b);
						p.weapon_Num = w;
						p.pendant_type = t;
						p.pendant_Num = i;
						p.pendant_ID = (t == 1 ? "Sight_" : "Attachment_") + i;
						p.pendant_Name_EN = (t == 1 ? "Sight " : "Attachment ") + i;
						p.pendant_Name_CN = (t == 1 ? "瞄准镜" : "配件") + i;
						p.pendant_Info_EN = p.pendant_Name_EN + " for rifle " + w;
						p.pendant_Info_CN = p.pendant_Name_CN;
					}
					else
					{
						Equip_Bullet e = Add<Equip_Bullet>(b);
						e.weapon_Num = w;
						e.bullet_Num = i;
						e.bullet_ID = "Bullet_" + i;
						e.bullet_Name_EN = bullet[i];
						e.bullet_Name_CN = "子弹" + i;
						e.bullet_Info_EN = bullet[i] + " for rifle " + w;
						e.bullet_Info_CN = e.bullet_Name_CN;
					}
				}
			}
		}

		// Group 4: the shop (items sold for points) and the backpack's 12 slots.
		TextAsset shop = Table("ITEM_Shop_Data"), pack = Table("ITEM_BackPack_Data");
		for (int n = 1; n <= 4; n++)
		{
			Buy_Item item = Button<Buy_Item>("Item_" + n, group[4], -1 + 0.4f * n, 0.5f);
			item.item_Num = n;
			item.item_ID = "Item_" + n;
			item.item_N = 1;
			item.item_Name_EN = UniDDatabaseCs.GetStringWhereColumnRowEquals(shop, 2, n - 1);
			item.item_Info_EN = UniDDatabaseCs.GetStringWhereColumnRowEquals(shop, 3, n - 1);
			item.item_Name_CN = "道具" + n;
			item.item_Info_CN = item.item_Name_CN;
			Look(item.gameObject);
		}
		for (int s = 1; s <= 12; s++)
		{
			BackPack slot = Button<BackPack>("Backpack_Item_" + s, group[4], -1.2f + 0.2f * s, -0.3f);
			slot.ddatabase_BackPack_Data = pack;
			slot.item_Index_Name = "";
		}

		// Group 5: options (quality and sound).
		GameObject options = Panel("Options_Panel", group[5]);
		for (int q = 1; q <= 3; q++)
		{
			Quality_Select quality = Button<Quality_Select>("Quality_" + q, options, -0.5f + 0.4f * q, 0.3f);
			quality.label_Num = q;
			quality.ddatabase = data;
			Obj("Background", quality.gameObject, typeof(UISprite));
		}
		VolumeSwitch volume = Button<VolumeSwitch>("Volume_Box", options, 0, -0.1f);
		volume.ddatabase = data;
		volume.cheakBox_Back = Obj("Background", volume.gameObject, typeof(UISprite));

		// Buy panels (points), the gold buy panel (saved gold), waiting and notice panels.
		GameObject waiting = Panel("Waiting_Panel");
		waiting.GetComponent<UIPanelAlpha>().alpha = 0;
		BuyPanel<Buy_Pendant_UI>("Buy_Panel_Pendant", waiting);
		BuyPanel<Buy_Weapon_UI>("Buy_Panel_Weapon", waiting);
		GameObject equipPanel = Panel("Equip_Panel");
		equipPanel.GetComponent<UIPanelAlpha>().alpha = 0;
		Label("Item_Price", equipPanel);
		Equip_UI gold = Button<Equip_UI>("Button_Equip_Gold_Ok", equipPanel);
		gold.panelRoot = equipPanel;
		gold.ddatabase_Data = data;
		gold.commodity = GameObject.Find("Weapon_1_Pendant_2_Button_2");
		gold.sellPrice = 300;
		Label("Item_Detail", Panel("Inform_Panel"));
	}

	// A buy panel: the OK button (its script waits on the waiting panel), the picture, name, detail and price.
	static T BuyPanel<T>(string name, GameObject waiting) where T : Component
	{
		GameObject panel = Panel(name);
		T ok = Button<T>("Button_Equip_Buy_Ok", panel);
		Label("Label", ok.gameObject, "Buy");
		Obj("Item_Image_Forward", panel, typeof(UISprite));
		Label("Item_Name", panel);
		Label("Item_Detail", panel);
		Label("Item_Price", panel);
		if (ok is Buy_Pendant_UI p) { p.panelRoot = panel; p.waiting_Panel = waiting; }
		if (ok is Buy_Weapon_UI w) { w.panelRoot = panel; w.waiting_Panel = waiting; }
		return ok;
	}

	// A scrolling equipment view: its title label panel, its viewport camera between two corners
	// (View_Cfg) and a drag area that drags that camera (ViewCamDrag_Cfg).
	static GameObject View(string name, string label, GameObject parent)
	{
		GameObject view = Obj(name, parent);
		Panel(label, view);
		Obj("View_TopLeft", view);
		Obj("View_BottomRight", view);
		Obj("View_Camera", view, typeof(Camera), typeof(UIViewport), typeof(UIDraggableCamera));
		View_Cfg cfg = Add<View_Cfg>(view);
		cfg.top = name + "/View_TopLeft";
		cfg.bot = name + "/View_BottomRight";
		cfg.cam = "Camera";
		Add<ViewCamDrag_Cfg>(Obj("Drag_Area", view, typeof(UIDragCamera))).cam = name + "/";
		return view;
	}
}
