/*
 * Exercises the UI kit in its scene: list builders that make, fill, page and lay out units from
 * records, a long-press button, a message box, a digit display, a language table, sorting,
 * tag-based display, fixed sizing and score helpers. Kit() starts that scene, and Group and Unit
 * read the units of its data list. Some tests build their own inactive holder instead, set the
 * list's fields, then activate it, so the list builds from those fields when it wakes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The UI kit's jobs, K1 to K10, through the player's kit scene and the kit's own calls.</summary>
public class KitTests : Play
{
	/// <summary>
	/// Starts the kit scene and lets 0.1 s pass before any check.
	/// </summary>
	static void Kit()
	{
		Host.Start("kit");
		Do("wait 0.1");
	}

	/// <summary>
	/// The data list's parent; its children are the units, including hidden spares.
	/// </summary>
	static Transform Group { get { return Obj("ListGroup").transform; } }

	/// <summary>
	/// Returns the text of the named child of unit i, such as text_name.
	/// </summary>
	static string Unit(int i, string child) { return Group.GetChild(i).Find(child).GetComponent<Text>().text; }

	/// <summary>
	/// Units come out in record order Bo, Di, Aki, Cy, each 270 below the previous one. The
	/// template has no message script but every made unit does, so the list attaches it. Switching
	/// to Grid and rebuilding resizes the group to 400 × 550.
	/// </summary>
	[Fact]
	public void K1_DataList_MakesAUnitPerRecordWithItsScriptFillsItAndLaysTheLineOut()
	{
		Kit();
		Assert.Equal(new[] { "Bo", "Di", "Aki", "Cy" }, Enumerable.Range(0, 4).Select(i => Unit(i, "text_name")));
		Assert.Equal("30", Unit(0, "text_sub_displayText"));
		Assert.Equal("icon_bo", Group.GetChild(0).Find("image_icon").GetComponent<Image>().sprite.name);
		Assert.Equal(-270f, Group.GetChild(1).localPosition.y);
		Assert.Equal(610f, ((RectTransform)Group).sizeDelta.y);
		Assert.True(Get<ScrollRect>("ListScroll").vertical);
		Assert.False(Get<ScrollRect>("ListScroll").horizontal);
		Assert.NotNull(Group.GetChild(0).GetComponent<BtnMsgCreateMsgCtrl>());
		KitList list = Get<KitList>("Kit");
		Assert.Null(list.create_unit.GetComponent("BtnMsgCreateMsgCtrl"));
		list.list_type = CreateListParent.ListType.Grid;
		list.setAllDatas();
		Assert.Equal(new Vector2(400, 550), ((RectTransform)Group).sizeDelta);
	}

	/// <summary>
	/// Dropping the last two of four records keeps all four units but hides units 2 and 3, and two
	/// units no longer need vertical scrolling. getData(null) brings the full records back: unit 3
	/// reappears and scrolling returns.
	/// </summary>
	[Fact]
	public void CreateListParent_HidesTheSpareUnitsWhenTheDataShrinks()
	{
		Kit();
		KitList list = Get<KitList>("Kit");
		((List<Hashtable>)list.getServerData("characters")).RemoveRange(2, 2);
		list.setAllDatas();
		Assert.Equal(4, Group.childCount);
		Assert.True(Group.GetChild(1).gameObject.activeSelf);
		Assert.False(Group.GetChild(2).gameObject.activeSelf);
		Assert.False(Group.GetChild(3).gameObject.activeSelf);
		Assert.False(Get<ScrollRect>("ListScroll").vertical);
		list.getData(null);
		list.setAllDatas();
		Assert.True(Group.GetChild(3).gameObject.activeSelf);
		Assert.True(Get<ScrollRect>("ListScroll").vertical);
	}

	/// <summary>
	/// One unit per row and two rows per page split the four records into two page objects of two
	/// units each. The second page starts at Aki, the third record, placed 150 below its page's
	/// top. Only the first page is shown.
	/// </summary>
	[Fact]
	public void CreateListParent_PagesAGridFromEachPagesTopAndARebuildMakesNoMoreUnits()
	{
		Kit();
		GameObject holder = new GameObject("Paged");
		holder.SetActive(false);
		Transform group = Build.Obj("Group", holder).transform;
		((RectTransform)group).sizeDelta = new Vector2(640, 880);
		KitList list = holder.AddComponent<KitList>();
		list.create_unit = Get<KitList>("Kit").create_unit;
		list.list_group_obj = group.gameObject;
		list.unit_type = CreateListParent.UnitType.Image;
		list.list_type = CreateListParent.ListType.Grid;
		list.one_row_nums = 1;
		list.one_page_rows = 2;
		holder.SetActive(true);
		Do("wait 0.1");
		list.setAllDatas();
		Assert.Equal(2, group.childCount);
		Assert.Equal(2, group.GetChild(1).childCount);
		Assert.Equal("Aki", group.GetChild(1).GetChild(0).Find("text_name").GetComponent<Text>().text);
		Assert.Equal(-150f, group.GetChild(1).GetChild(0).localPosition.y);
		Assert.False(group.GetChild(1).gameObject.activeSelf);
	}

	/// <summary>
	/// Seven copies are laid out, the sixth at (180, −90), with group height 270 and no horizontal
	/// scroll. With one_row_nums at 0, createUnitList still sizes the group to 270 × 270. Awake
	/// with four per row and five items reuses the seven children, shows five, hides the rest and
	/// turns horizontal scrolling on.
	/// </summary>
	[Fact]
	public void K2_LayoutList_MakesTheCopiesInAGridAndSizesTheGroup()
	{
		Kit();
		Transform grid = Obj("GridGroup").transform;
		Assert.Equal(7, grid.childCount);
		Assert.Equal(180f, grid.GetChild(5).localPosition.x);
		Assert.Equal(-90f, grid.GetChild(5).localPosition.y);
		Assert.Equal(270f, ((RectTransform)grid).sizeDelta.y);
		Assert.False(Get<ScrollRect>("GridScroll").horizontal);
		OnlyCreateListParent list = Get<OnlyCreateListParent>("GridScroll");
		list.one_row_nums = 0;
		((RectTransform)grid).sizeDelta = Vector2.zero;
		list.createUnitList(Direct_ENUM.down, 0, 0, Vector2.zero, 300, 300, list.create_unit, grid.gameObject);
		Assert.Equal(new Vector2(270, 270), ((RectTransform)grid).sizeDelta);
		list.one_row_nums = 4;
		list.list_data_count = 5;
		list.Awake();
		Assert.Equal(7, grid.childCount);
		Assert.True(grid.GetChild(4).gameObject.activeSelf);
		Assert.False(grid.GetChild(5).gameObject.activeSelf);
		Assert.True(Get<ScrollRect>("GridScroll").horizontal);
	}

	/// <summary>
	/// Two per row and two rows make four per page: seven items give pages of 4 and 3, and nine
	/// give 4, 4 and 1. Each page lays its cells from its own top (first cell at y 0), and only the
	/// first page is active.
	/// </summary>
	[Fact]
	public void OnlyCreateListParent_PagesAGridAndShowsOnlyTheFirstPage()
	{
		GameObject holder = new GameObject("Grid");
		holder.SetActive(false);
		GameObject group = new GameObject("Group");
		group.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 300);
		GameObject cell = Host.Prefab(new GameObject("Cell"));
		cell.AddComponent<RectTransform>().sizeDelta = new Vector2(80, 80);
		OnlyCreateListParent list = holder.AddComponent<OnlyCreateListParent>();
		list.list_data_count = 7;
		list.list_group_obj = group;
		list.create_unit = cell;
		list.list_type = OnlyCreateListParent.ListType.Grid;
		list.one_row_nums = 2;
		list.one_page_rows = 2;
		holder.SetActive(true);
		Assert.Equal(2, group.transform.childCount);
		Assert.Equal(4, group.transform.GetChild(0).childCount);
		Assert.Equal(3, group.transform.GetChild(1).childCount);
		Assert.False(group.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal(0f, group.transform.GetChild(1).GetChild(0).localPosition.y);
		list.list_data_count = 9;
		list.Awake();
		Assert.Equal(3, group.transform.childCount);
		Assert.Equal(4, group.transform.GetChild(1).childCount);
		Assert.Equal(1, group.transform.GetChild(2).childCount);
		Assert.False(group.transform.GetChild(2).gameObject.activeSelf);
	}

	/// <summary>
	/// A 1.5 s hold runs the action without a click, while a 0.6 s hold counts as a click. In the
	/// mixed sequence the three short presses give three clicks (four split parts) and the long
	/// hold gives one action. A short hold on a list unit reopens the message box after it was
	/// hidden.
	/// </summary>
	[Fact]
	public void K3_LongPress_AHeldButtonRunsItsActionWithoutAClickAndAShortPressClicks()
	{
		Kit();
		Do("tap BtnLongPress");
		Assert.Contains("[log] click", log.ToString());
		Do("wait 1.1");
		log.GetStringBuilder().Clear();
		Do("hold BtnLongPress 1.5");
		Assert.Contains("[log] long-press action", log.ToString());
		Assert.DoesNotContain("[log] click", log.ToString());
		log.GetStringBuilder().Clear();
		Do("tap BtnLongPress", "wait 0.5", "hold BtnLongPress 0.6", "tap BtnLongPress", "hold BtnLongPress 1.5");
		Assert.Equal(4, log.ToString().Split("[log] click").Length);
		Assert.Equal(2, log.ToString().Split("[log] long-press action").Length);
		Do("tap ListGroup/Unit(Clone)");
		Obj("MsgBoxPanel").SetActive(false);
		Do("wait 0.5", "hold ListGroup/Unit(Clone) 0.6");
		Assert.True(Obj("MsgBoxPanel"));
	}

	/// <summary>
	/// A long hold on a unit opens no box. A tap fills the box's title and message from the
	/// language table.
	/// </summary>
	[Fact]
	public void K4_MessageButton_AUnitOpensTheBoxWithTheLanguagesTextsAndAHoldOpensNothing()
	{
		Kit();
		Do("hold ListGroup/Unit(Clone) 1.5");
		Assert.False(Obj("MsgBoxPanel"));
		Do("tap ListGroup/Unit(Clone)");
		Assert.Equal("メッセージ", TextOf("MsgBoxPanel/title"));
		Assert.Equal("成功してお気に入りに追加", TextOf("MsgBoxPanel/message"));
	}

	/// <summary>
	/// Digits fill from the ones place, so 42 puts 2 in Digit0. An unused place starts transparent.
	/// With noNumberDisplayType 2, unused places show 0 instead and take the given colour, as
	/// Digit4 shows.
	/// </summary>
	[Fact]
	public void K5_DigitDisplay_ShowsTheDigitsHidesOrZeroFillsTheRestAndTints()
	{
		Kit();
		Assert.Equal("digit0", SpriteOf("Digit0"));
		Assert.Equal("digit3", SpriteOf("Digit1"));
		Assert.Equal(0f, ColorOf("Digit2").a);
		NumbersCtrl numbers = Get<NumbersCtrl>("Digits");
		numbers.setNumber(12345);
		numbers.noNumberDisplayType = 2;
		Color red = new Color(1, 0, 0, 1);
		numbers.setNumber(42, red);
		Assert.Equal("digit2", SpriteOf("Digit0"));
		Assert.Equal("digit0", SpriteOf("Digit4"));
		Assert.Equal(red, ColorOf("Digit4"));
	}

	/// <summary>
	/// Constructing LangDic fills the table before the lookups.
	/// </summary>
	[Fact]
	public void K6_LanguageTable_GivesTheKeysTextInTheLanguageAndForAnUnknownKeyLogsAndGivesEmpty()
	{
		new LangDic();
		GlobalValues.lang = LangDic.LANG_TW;
		Assert.Equal("訊息", LangDic.getLang("MSG_TITLE_MESSAGE"));
		Assert.Equal("", LangDic.getLang("NO_SUCH_KEY"));
		Assert.Contains("[error] the 'NO_SUCH_KEY' does not exist", log.ToString());
	}

	/// <summary>
	/// Each record holds the same value under both keys, so the order after sorting by either key
	/// can be read from data_level.
	/// </summary>
	static List<Hashtable> Records(params int[] values)
	{
		return values.Select(v => new Hashtable { { "data_level", v }, { "data_monsterAttribute", v } }).ToList();
	}

	/// <summary>
	/// Ascending by data_level gives 1, 2, 3 and copies the value as text into
	/// text_sub_displayText. Descending by data_monsterAttribute gives 3, 2, 1 and adds no subtext.
	/// </summary>
	[Fact]
	public void K7_Sorting_OrdersByTheKeyUpOrDownAndCopiesItToTheSubtextButNotForAttributes()
	{
		List<Hashtable> records = Records(3, 1, 2);
		new MyDatasSort().sort(records, "data_level", true);
		Assert.Equal(new object[] { 1, 2, 3 }, records.Select(r => r["data_level"]));
		Assert.Equal("1", records[0]["text_sub_displayText"]);
		List<Hashtable> attributes = Records(3, 1, 2);
		new MyDatasSort().sort(attributes, "data_monsterAttribute", false);
		Assert.Equal(new object[] { 3, 2, 1 }, attributes.Select(r => r["data_level"]));
		Assert.False(attributes[0].ContainsKey("text_sub_displayText"));
	}

	/// <summary>
	/// 3, 1, 2, 4 becomes 3, 4, 1, 2: the ascending order 1, 2, 3, 4 started at the value 3 and
	/// wrapped around.
	/// </summary>
	[Fact]
	public void AttrSort_RotatesTheRecordsWithTheValueToTheFront()
	{
		List<Hashtable> records = Records(3, 1, 2, 4);
		new MyDatasSort().attrSort(records, "data_level", 3);
		Assert.Equal(new object[] { 3, 4, 1, 2 }, records.Select(r => r["data_level"]));
	}

	/// <summary>
	/// The tag is given to FixedBox before the call, so the image lookup has a target. A tag that
	/// no object has logs an error instead.
	/// </summary>
	[Fact]
	public void K8_DisplayByTag_PutsATextAnImageOrANumberOnTheTaggedObject()
	{
		Kit();
		Assert.Equal("Bo", TextOf("PlayerName"));
		Assert.Equal("27.5", TextOf("PlayerAp"));
		Obj("FixedBox").tag = MainMenuPanelTagNames_ENUM.image_mainMenuPanel_btnEvent1.ToString();
		KitList list = Get<KitList>("Kit");
		list.setDisplayData(FindObjMethod_ENUM.FIND_TAG, "image_mainMenuPanel_btnEvent1", "event_banner");
		Assert.Equal("event_banner", SpriteOf("FixedBox"));
		list.setDisplayData(FindObjMethod_ENUM.FIND_TAG, "text_statusPanel_playerGameMoney", 5);
		Assert.Contains("[error] can't find 'text_statusPanel_playerGameMoney' Tag", log.ToString());
	}

	[Fact]
	public void K9_FixedSize_GivesItsObjectTheSetWidthAndHeight()
	{
		Kit();
		Vector2 size = ((RectTransform)Obj("FixedBox").transform).sizeDelta;
		Assert.Equal(200f, size.x);
		Assert.Equal(50f, size.y);
	}

	/// <summary>
	/// FindDataIndex compares by type as well as value: the string "2" does not match 2, so the int
	/// record at index 1 is found. A name with the GlobalValues prefix resolves to that field's
	/// value, and any other string comes back unchanged.
	/// </summary>
	[Fact]
	public void K10_Helpers_FindRoundAndLookUpValues()
	{
		List<Hashtable> records = new List<Hashtable> { new Hashtable { { "data_id", "2" } }, new Hashtable { { "data_id", 2 } } };
		Assert.Equal(1, GlobalFuncs.FindDataIndex(records, "data_id", 2));
		Assert.Equal(-1, GlobalFuncs.FindDataIndex(records, "data_id", 3));
		Assert.Equal(3.14f, GlobalFuncs.ToDecimalPlace(3.14159f, 2));
		Assert.Equal("https://social.example/studio/", GlobalFuncs.FindGlobalValues("GlobalValues.FBUrl"));
		Assert.Equal("eat", GlobalFuncs.FindGlobalValues("eat"));
	}

	/// <summary>
	/// Each tap adds 10. No report is logged until the social button signs in; the next tap then
	/// reports 20. From MAX_SCORE, another tap leaves both the high score and the saved value at
	/// the cap.
	/// </summary>
	[Fact]
	public void K10_AddScore_ShowsTheScoreSavesTheHighScoreCappedAndReportsItWhenSignedIn()
	{
		Kit();
		Do("tap BtnScore");
		Assert.Equal("10", TextOf("Score"));
		Assert.Equal(10, PlayerPrefs.GetInt("highScore"));
		Assert.DoesNotContain("report", log.ToString());
		Do("tap BtnSocial", "tap BtnScore");
		Assert.Contains("[play games] report 20 to YOUR_ANDROID_LEADERBOARD_ID", log.ToString());
		GlobalValues.score = GlobalValues.MAX_SCORE;
		Do("tap BtnScore");
		Assert.Equal(GlobalValues.MAX_SCORE, GlobalValues.highScore);
		Assert.Equal(GlobalValues.MAX_SCORE, PlayerPrefs.GetInt("highScore"));
	}
}
