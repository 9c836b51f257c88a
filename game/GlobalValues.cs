/*
 * Holds the game's shared state as static fields. Scripts read and write one set of tuning values,
 * scene object references, per-round counters and flags without passing them between each other.
 * The jagged tuning tables hold one row per play mode and one value per level, and the round
 * fields hold the current values while a round runs. LangDic fills langDic with text keyed first
 * by message name and then by language code, and getLang reads it back through the current value
 * of lang. Scene references and unallocated arrays stay null until something assigns them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Every member of GlobalValues is static, and Unity does not serialize static fields, so this
/// attribute saves none of these values; each launch starts again from the initializers below.
/// </summary>
[System.Serializable]
public class GlobalValues {
	public static int MAX_SCORE = 99999;
	/// <summary>
	/// Inner key that getLang uses inside each langDic entry; it has to match a language code
	/// actually added to an entry, otherwise lookups return null.
	/// </summary>
	public static string lang = LangDic.LANG_EN;
	public static Hashtable langDic = new Hashtable();
	public static List<GameObject> displayerPanelNow = new List<GameObject>();
	public static Hashtable panelsPool = new Hashtable();
	public static float LONG_PRESSED_SECOND = 1;
	public static int AUDIO_SND_INDEX = 1;
	public static int AUDIO_SND_INDEX2 = 2;
	public static int AUDIO_SND_INDEX3 = 3;
	public static float BGM_FEVER_PITCH = 1.5f;
	public static float AD_LOADING_TIME = 30f;
	public static Color BLACK_COLOR = new Color(0,0,0,1);
	public static Color WHITE_COLOR = new Color(1,1,1,1);
	public static Color DARK_COLOR = new Color(0.2f,0.2f,0.2f,1);
	public static float READY_TIME = 3f;
	
	// FastestWay
	public static string ANDROID_UNITYADS_ID="YOUR_ANDROID_UNITYADS_ID";
	public static string IOS_UNITYADS_ID="YOUR_IOS_UNITYADS_ID";
	public static string ANDROID_LEABOARD_ID="YOUR_ANDROID_LEADERBOARD_ID";
	public static string IOS_LEABOARD_ID="YOUR_IOS_LEADERBOARD_ID";
	public static string SHARE_SUBJECT="Score Result";
	public static string SHARE_TITLE="FastestWay";
	public static string SHARE_IMG_FILE_NAME="FastestWay.png";
	public static string SHARE_MSG1="WOW!! Get high score ";
	public static string SHARE_MSG2=" !! #FastestWay\n[Android]";
	public static string SHARE_MSG3="\n[IOS]";
	public static string SHARE_URL_ANDROID="https://share.example/android";
	public static string SHARE_URL_IOS="https://share.example/ios";
	public static string FBUrl="https://social.example/studio/";
	public static string WORK_PAGE_ANDROID="https://works.example/android";
	public static string WORK_PAGE_IOS="https://works.example/ios";
	public static string AD_MOB_BANNER_ANDROID="YOUR_ADMOB_ANDROID_BANNER_ID";
	public static string AD_MOB_BANNER_IOS="YOUR_ADMOB_IOS_BANNER_ID";
	public static bool isTest = false;
	public static int COULD_CONTINUE_TIME = 1;
	public static int TEST_CONTINUE_TIME = 10;
	public static string AUDIO_BGM_MENU="menu";
	public static string AUDIO_SND_CLICK="click";
	public static int firstBtnNumber=-1;
	public static int firstBtnIndex=-1;
	public static int thisI=-1;
	public static bool isCanBtnNumber=true;
	public static bool isGameDataInit = false;
	public static bool isPlayerDataInit=false;
	public static bool isInitIAP;
	public static bool isInitLan;
	public static bool isAudioMute;
	/// <summary>
	/// Each table has four rows of three values. The row index lines up with MODE_MONSTER to
	/// MODE_MARKSMAN (0 to 3, MODE_NUM rows), and the column index runs over the LV_NUM levels. For
	/// example, TIME_MAX_ARR[MODE_KILLER] is {9, 6, 3}, so that value falls with level, while
	/// MONSTER_AMOUNT_ARR[MODE_MARKSMAN] rises as 20, 50, 100. Adding a mode or a level means
	/// extending every table together with these counts.
	/// </summary>
	public static float[][] TIME_MAX_ARR=new float[][]{new float[]{60f,60f,60f},new float[]{9f,6f,3f},new float[]{120f,80f,30f},new float[]{3f,3f,3f}};
	public static int[][] PLAYER_LIFE_ARR=new int[][]{new int[]{1,1,1},new int[]{1,1,1},new int[]{1,1,1},new int[]{3,3,3}};
	public static int[][] PLAYER_ATK_ARR=new int[][]{new int[]{10,10,10},new int[]{1,1,1},new int[]{1,1,1},new int[]{1,1,1}};
	public static int[][] MONSTER_LIFE_ARR=new int[][]{new int[]{300,600,900},new int[]{3,3,3},new int[]{1,1,1},new int[]{1,1,1}};
	public static int[][] MONSTER_AMOUNT_ARR=new int[][]{new int[]{1,1,1},new int[]{30,30,30},new int[]{50,50,50},new int[]{20,50,100}};
	public static float[][] SAME_ATK_MULTI=new float[][]{new float[]{3f,3f,3f},new float[]{1f,1f,1f},new float[]{1f,1f,1f},new float[]{1f,1f,1f}};
	public static float[][] ATK_MULTI=new float[][]{new float[]{1f,1f,1f},new float[]{1f,1f,1f},new float[]{1f,1f,1f},new float[]{0,0,0}};
	public static int[][] MULTI_RIGHT_TIME_MAX=new int[][]{new int[]{3,3,3},new int[]{0,0,0},new int[]{0,0,0},new int[]{1,1,1}};
	/// <summary>
	/// Only the MODE_MONSTER row holds names; every other row holds empty strings, so reading a
	/// name for those modes gives an empty string.
	/// </summary>
	public static string[][] MONSTER_NAME=new string[][]{new string[]{"Flower Tiger","Tiger & Flower","Tiger Flower"},new string[]{"","",""},new string[]{"","",""},new string[]{"","",""}};
	/// <summary>
	/// MODE_NUM must equal the outer length of each table and the length of MenuTextArr, and LV_NUM
	/// the inner length; nothing here checks that they agree.
	/// </summary>
	public static int MODE_NUM = 4;
	public static int LV_NUM = 3;
	/// <summary>
	/// Index order matches the mode constants below, so MenuTextArr[MODE_KILLER] is "Zombies
	/// Killer".
	/// </summary>
	public static string[] MenuTextArr = new string[]{"Number Monster","Zombies Killer","Competitive Eater","Marksman"};
	public static int MODE_MONSTER = 0;
	public static int MODE_KILLER = 1;
	public static int MODE_EATER = 2;
	public static int MODE_MARKSMAN = 3;
	/// <summary>
	/// playerLV and playerSec are declared without being created, so they are null until assigned;
	/// the same holds for playerLV0 to playerLV3 and playerSec0 to playerSec3 further down.
	/// </summary>
	public static float[,] playerLV;
	public static int INIT_SCORE = 300;
	public static float[,] playerSec;
	public static float ZOMBIE_MOVE_DISTANCE = 500f;
	public static float FOOD_Y_MIN = 47f;
	public static float FOOD_Y_MAX = 95f;
	public static float FOOD_X_MIN = -100f;
	public static float FOOD_X_MAX = 100f;
	public static int result;
    public static int coin = 0;
    public static int highScore = 0;
	public static float score;
	public static Sprite[] MenuImgSprArr;
	public static int[] mvpArr = new int[9];
	public static int intoResultCount = 0;
	public static bool isTimeUp = false;
	public static bool isGameOver = false;
	public static bool isShowNewRecord=false;
	public static int PLAYER_ACT_TIME_MAX = 9;
	public static float ADD_ACT_TIME = 300f;
	public static bool isBtnContune = false;
	public static bool BtnAnimeForOnce=false;
	public static int continueTime=0;
	public static bool isMulti=false;
	public static bool isFirstInitActTime;
	/// <summary>
	/// System.DateTime is a value type, so lastAddActTime starts at DateTime.MinValue rather than
	/// null, and isFirstInitActTime starts false.
	/// </summary>
	public static System.DateTime lastAddActTime;
	//player
	public static int playerActValue = 0;
	public static bool isNowInTutorial = false;
	public static bool isPlayedTutorial=false;
	
	public static int AUDIO_BGM_INDEX;
	public static int changeTime;
	
	public static string productUrl;
	public static GameObject audioPlayerObj;
	public static GameObject scoreText;
	public static GameObject stopPanel;
	public static GameObject loadingPanel;
	public static Transform BtnNumberListTra;
	public static Sprite[] BtnNumberSprArr;
	
	/// <summary>
	/// Current round values, all starting at zero; they are separate fields from the per-mode
	/// tables above.
	/// </summary>
	public static float nowTimeMax=0;
	public static float nowTime=0f;
	public static int playerLifeNow=0;
	public static int playerAtkNow=0;
	public static int monsterLifeNow=0;
	public static int monsterLeftNow=0;
	public static int multiNumber=0;
	public static int multiRightTime=0;
	
	public static Transform monsterTra;
	public static Transform playModeTra;
	public static GameObject readyPanelObj;
	public static GameObject gameTimeSlider;
	public static GameObject monsterLifeObj;
	public static Sprite[] monsterSprArr;
	public static string monsterName;
	public static GameObject multiNumberObj;
	public static GameObject[] multiNumberArr;
	public static Transform heartTra;
	public static GameObject monsterObj;
	public static GameObject monsterLeftObj;
	public static GameObject thisModeBestScoreTextObj;
	public static Transform playerLifeTra;

    public static GameObject[] MonsterType1ObjArr;
    public static GameObject[] MonsterType2ObjArr;
    public static GameObject leftTimeText;
    public static GameObject[] zombieArr;
    public static Animator digitAnime;
    public static Animator catAnime;
	
	/// <summary>
	/// Both start at 0, which selects the first row and first column of every table, that is
	/// MODE_MONSTER at the first level.
	/// </summary>
	public static int playModeNow=0;
	public static int playLVNow=0;
	public static bool[] playerLV0;
	public static bool[] playerLV1;
	public static bool[] playerLV2;
	public static bool[] playerLV3;
	public static int[] playerSec0;
	public static int[] playerSec1;
	public static int[] playerSec2;
	public static int[] playerSec3;

	public static Transform menuChooseImgTra;
	public static Transform menuChooseTextTra;
	public static Transform menuChooseBtnLeftTra;
	public static Transform menuChooseBtnRightTra;
	public static Transform menuChooseBtnLVGroupTra;
	
	public static Transform playerActTimeTra;
	public static Transform actValueTextTra;
	public static Transform actTimeTextTra;
	
	public static GameObject adObj;
}

[System.Serializable]
public class LangDic {
	/// <summary>
	/// Language codes used as inner keys; every entry the constructor adds carries values only
	/// under LANG_TW and LANG_JP.
	/// </summary>
	public static string LANG_TW = "TW";
	public static string LANG_JP = "JP";
	public static string LANG_EN = "EN";
	/// <summary>
	/// Looks up key in the outer table, casts the stored value to Hashtable and indexes it by the
	/// current lang. A missing key logs an error and returns string.Empty. If the key exists but
	/// its inner table has no value under lang, the Hashtable indexer yields null and the cast
	/// keeps it, so the caller gets null rather than an empty string.
	/// </summary>
	public static string getLang(string key){
		string lang_temp = string.Empty;
		
		if(GlobalValues.langDic.Contains(key)){
			lang_temp = (GlobalValues.langDic[key] as Hashtable)[GlobalValues.lang] as string;
		}else{
			Debug.LogError("the '"+key+"' does not exist");
		}
		return lang_temp;
	}
	
	/// <summary>
	/// Fills the shared static langDic, not instance state. Each value is a Hashtable from language
	/// code to text. Hashtable.Add throws ArgumentException on an existing key, so constructing a
	/// second LangDic in the same run fails at the first entry.
	/// </summary>
	public LangDic(){
		var ht1 = new Hashtable();
		ht1.Add(LANG_TW,string.Empty);
		ht1.Add(LANG_JP,string.Empty);
		// MSG_CHOOSE0 stores empty strings for both languages, so getLang returns string.Empty for
		// it just as it does for a missing key, but without logging.
		GlobalValues.langDic.Add("MSG_CHOOSE0",ht1);
		
		var ht2 = new Hashtable();
		ht2.Add(LANG_TW,"您要選擇[主將]還是[副將]?");
		ht2.Add(LANG_JP,"[主将]と[副将]どちらになさいますか？");
		GlobalValues.langDic.Add("MSG_CHOOSE1",ht2);
		
		var ht3 = new Hashtable();
		ht3.Add(LANG_TW,"帳號綁定");
		ht3.Add(LANG_JP,"アカウントは必ず縛ります");
		GlobalValues.langDic.Add("MSG_CHOOSE2",ht3);
		
		var ht4 = new Hashtable();
		ht4.Add(LANG_TW,"已成功綁定 Google + 帳號");
		ht4.Add(LANG_JP,"すでにみごとに縛ってGoogle を決めます+アカウント");
		GlobalValues.langDic.Add("MSG_CHOOSE3",ht4);
		
		var ht5 = new Hashtable();
		ht5.Add(LANG_TW,"中斷訓練後將無法獲取訓練成果！");
		ht5.Add(LANG_JP,"訓練の中断後にトレーニング結果を得ることはありません！");
		GlobalValues.langDic.Add("MSG_CHOOSE4",ht5);
		
		var ht6 = new Hashtable();
		ht6.Add(LANG_TW,"使用道具名稱加速完成訓練？");
		ht6.Add(LANG_JP,"小道具は訓練の完了を加速させるの名前使用しますか？");
		GlobalValues.langDic.Add("MSG_CHOOSE5",ht6);
		
		var ht7 = new Hashtable();
		ht7.Add(LANG_TW,"刪除");
		ht7.Add(LANG_JP,"削除");
		GlobalValues.langDic.Add("DELETE",ht7);
		
		var ht8 = new Hashtable();
		ht8.Add(LANG_TW,"復元");
		ht8.Add(LANG_JP,"復元");
		GlobalValues.langDic.Add("RECOVER",ht8);
		
		var ht9 = new Hashtable();
		ht9.Add(LANG_TW,"輸入的ID只能是數字");
		ht9.Add(LANG_JP,"のみ入力されたID番号");
		GlobalValues.langDic.Add("ERR_MUST_NUMBER",ht9);
		
		var ht10 = new Hashtable();
		ht10.Add(LANG_TW,"找不到該ID玩家");
		ht10.Add(LANG_JP,"プレイヤーは、 IDを見つける");
		GlobalValues.langDic.Add("ERR_NO_ID",ht10);
		
		var ht11 = new Hashtable();
		ht11.Add(LANG_TW,"訊息");
		ht11.Add(LANG_JP,"メッセージ");
		GlobalValues.langDic.Add("MSG_TITLE_MESSAGE",ht11);
		
		var ht12 = new Hashtable();
		ht12.Add(LANG_TW,"加入好友成功");
		ht12.Add(LANG_JP,"成功してお気に入りに追加");
		GlobalValues.langDic.Add("MSG_MESSAGE_ADD_FRIEND",ht12);
	}
}
