/*
 * Builds the "kit" scene under one Kit root: a hidden message box, a list fed from a Unit prefab
 * inside a scrollable group, a seven-cell grid, a long-press button, a digit display, tagged
 * status texts, a fixed-size box, a score button and a social button. Kit.Scene only creates
 * objects and sets the public fields of the scripts on them. The work starts when the host calls
 * KitList.Start. That method fills the data pool under the "characters" key with four records and
 * calls setAllDatas. It then copies the record whose data_id is 2 onto the objects tagged for the
 * status panel's name, level and AP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The UI kit's one short example, the player's "kit" scene: its parts set up as a caller sets them
/// up, to drive with tap, hold, wait and show.
/// </summary>
public static class Kit
{
	public static void Scene()
	{
		// LangDic is constructed only on the first load, as GlobalValues.isInitLan records, but
		// the language is forced to LANG_JP on every load of this scene.
		if (!GlobalValues.isInitLan) {
			new LangDic();
			GlobalValues.isInitLan = true;
		}
		GlobalValues.lang = LangDic.LANG_JP;

		GameObject kit = Obj("Kit", null);

		// MsgBoxCtrl finds the "title" and "message" children by exactly these names, so renaming
		// them breaks the box. The box stays hidden until MsgBoxCtrl activates it.
		GameObject box = Img("MsgBoxPanel", kit, "message_box");
		Txt("title", box);
		Txt("message", box);
		box.SetActive(false);

		// Host.Prefab takes Unit out of the scene, so it never wakes and only its copies are used.
		// Its child names text_name and image_icon match keys of each record built in Record.
		GameObject unit = Host.Prefab(Btn("Unit", null, "list_unit"));
		unit.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 100);
		Txt("text_name", unit);
		Txt("text_sub_displayText", unit);
		Img("image_icon", unit, "icon");
		GameObject scroll = Obj("ListScroll", kit);
		scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 600);
		scroll.AddComponent<ScrollRect>();
		GameObject group = Obj("ListGroup", scroll);
		group.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 880);
		KitList list = kit.AddComponent<KitList>();
		list.create_unit = unit;
		list.list_group_obj = group;
		list.btn_type = CreateListParent.BtnType.MsgBox;
		list.on_btn_script = new TextAsset[] { (TextAsset)Resources.Load("BtnMsgCreateMsgCtrl", typeof(TextAsset)) };
		list.is_add_long_press_func = true;
		list.msg_values = new MsgBoxCtrlValues { msg_box_obj = box, title_key = "MSG_TITLE_MESSAGE", msg_key = "MSG_MESSAGE_ADD_FRIEND" };
		list.scroll_rect_obj = scroll;
		list.scroll_rect_horizontal = true;
		list.scroll_rect_vertical = true;

		GameObject cell = Host.Prefab(Img("Cell", null, "grid_cell"));
		cell.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 80);
		GameObject gridScroll = Obj("GridScroll", kit);
		gridScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 200);
		gridScroll.AddComponent<ScrollRect>();
		GameObject gridGroup = Obj("GridGroup", gridScroll);
		gridGroup.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 300);
		OnlyCreateListParent grid = gridScroll.AddComponent<OnlyCreateListParent>();
		grid.list_data_count = 7;
		grid.list_group_obj = gridGroup;
		grid.create_unit = cell;
		grid.list_type = OnlyCreateListParent.ListType.Grid;
		grid.one_row_nums = 3;
		grid.grid_distance_x = 10;
		grid.grid_distance_y = 10;
		grid.scroll_rect_obj = gridScroll;
		grid.scroll_rect_horizontal = true;
		grid.scroll_rect_vertical = true;

		GameObject press = Btn("BtnLongPress", kit, "long_press_button");
		LongPressCtrl pressCtrl = press.AddComponent<LongPressCtrl>();
		// The two callbacks only log "long-press action" and "click", so a hold and a tap can be
		// told apart in the output.
		pressCtrl.init(pressCtrl, new LongPressValues { btn_obj = press }, () => Debug.Log("long-press action"), () => Debug.Log("click"));
		pressCtrl.setLongPress(true);

		GameObject digits = Obj("Digits", kit);
		// The tag is the enum member's name, the same string KitList.Start passes with FIND_TAG,
		// so the record's level is sent to this object.
		digits.tag = StatusPanelTagNames_ENUM.imageNumber_statusPanel_playerLv.ToString();
		NumbersCtrl numbers = digits.AddComponent<NumbersCtrl>();
		numbers.groupObj = Obj("DigitGroup", digits);
		// Five digit images start as digit0. numbers holds sprites digit0 to digit9, so entry i is
		// the sprite for digit i.
		for (int i = 0; i < 5; i++) Img("Digit" + i, numbers.groupObj, "digit0");
		numbers.numbers = Each(10, i => Spr("digit" + i));

		Txt("PlayerName", kit).tag = StatusPanelTagNames_ENUM.text_statusPanel_playerName.ToString();
		Txt("PlayerAp", kit).tag = StatusPanelTagNames_ENUM.text_statusPanel_playerApNow.ToString();
		InitRectTransform fixedBox = Img("FixedBox", kit, "fixed_box").AddComponent<InitRectTransform>();
		fixedBox.width = 200;
		fixedBox.height = 50;

		GlobalValues.scoreText = Txt("Score", kit);
		// GlobalValues.scoreText is set before the button exists, and each click adds 10 through
		// GlobalFuncs.AddScore.
		OnClick(Btn("BtnScore", kit, "score_button"), () => GlobalFuncs.AddScore(10));
		Btn<BtnSocial>("BtnSocial", kit, "leaderboard_button");
	}
}

/// <summary>
/// The list's caller: fills the data pool under its key with a few records sorted by level, shows
/// them, and puts one record's name, level and rounded AP on the tagged objects.
/// </summary>
public class KitList : CreateListParent
{
	public override void Start()
	{
		// getData must run first. It sets server_datas_pool_key and stores the list, which the
		// next two calls read under that key.
		getData(null);
		setAllDatas();
		List<Hashtable> records = (List<Hashtable>)getServerData(server_datas_pool_key);
		// The record is picked by data_id, not by position, so the level sort does not change the
		// choice. Id 2 is "Bo": level 30, AP 27.5049.
		Hashtable record = records[GlobalFuncs.FindDataIndex(records, "data_id", 2)];
		setDisplayData(FindObjMethod_ENUM.FIND_TAG, StatusPanelTagNames_ENUM.text_statusPanel_playerName.ToString(), record["text_name"]);
		setDisplayData(FindObjMethod_ENUM.FIND_TAG, StatusPanelTagNames_ENUM.imageNumber_statusPanel_playerLv.ToString(), record["data_level"]);
		// data_ap is stored as a boxed float, so the cast must be to float. For Bo, 27.5049 is
		// passed with 2 decimal places.
		setDisplayData(FindObjMethod_ENUM.FIND_TAG, StatusPanelTagNames_ENUM.text_statusPanel_playerApNow.ToString(), GlobalFuncs.ToDecimalPlace((float)record["data_ap"], 2));
	}

	public override void getData(string[] update_arr)
	{
		server_datas_pool_key = "characters";
		List<Hashtable> records = new List<Hashtable> {
			Record(1, "Aki", 12, 3.14159f), Record(2, "Bo", 30, 27.5049f), Record(3, "Cy", 7, 0.125f), Record(4, "Di", 21, 9.999f)
		};
		// Sorting reorders the list before it is stored in the pool under "characters", which
		// getData has just set as the key.
		new MyDatasSort().sort(records, "data_level", false);
		server_datas_pool[server_datas_pool_key] = records;
	}

	static Hashtable Record(int id, string name, int level, float ap)
	{
		Hashtable record = new Hashtable();
		record["data_id"] = id;
		record["data_level"] = level;
		record["data_ap"] = ap;
		record["text_name"] = name;
		// The icon sprite name is "icon_" plus the lower-cased name; for example, "Aki" loads
		// "icon_aki". The invariant culture keeps the casing independent of the machine's locale.
		record["image_icon"] = Build.Spr("icon_" + name.ToLowerInvariant());
		return record;
	}
}
