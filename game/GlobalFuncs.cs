/*
 * Static helpers over the shared GlobalValues state. They look up rows, round numbers and read
 * GlobalValues fields by name. They also update the score and save a new high score, spawn
 * monsters for the current mode and level, and pick the multiplier number. SetplayerActValue keeps
 * action points within range and stores them in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GlobalFuncs
{
	/// <summary>
	/// Returns the first index whose value under data_kind equals find_value, or -1; object.Equals
	/// means a boxed long or string 3 does not match int 3.
	/// </summary>
	public static int FindDataIndex (List<Hashtable> datas, string data_kind, int find_value)
	{
		int to_index = -1;
		for (int i = 0; i < datas.Count; i++) {
			if (object.Equals (datas [i] [data_kind], find_value)) {
				to_index = i;
				break;
			}
		}
		return to_index;
	}

	public static float ToDecimalPlace (float value1, int value2)
	{
		// Example: value2 2 gives m 100, so 3.14159 becomes round(314.159) / 100 = 3.14.
		int m = (int)Mathf.Pow (10, value2);
		return Mathf.Round (value1 * m) / m;
	}
	
	/// <summary>
	/// "GlobalValues.X" returns public static field X as a string via reflection; any other input
	/// comes back as given.
	/// </summary>
	public static string FindGlobalValues(string inputStr){
		string returnStr = inputStr;
		var _split = inputStr.Split (new char[]{ '.' });
		if (_split [0] == "GlobalValues") {
			var field = typeof(GlobalValues).GetField (_split [1]);
			returnStr = (string)field.GetValue (null);
		}
		return returnStr;
	}

	public static void GameOver(){
		GlobalValues.result = 0;
		Application.LoadLevel ("result");
	}

	public static void AddScore(int addScore){
		GlobalValues.score += addScore;
		GlobalValues.scoreText.GetComponent<Text> ().text = GlobalValues.score + "";
		SaveHighScore ();
	}

	/// <summary>
	/// Acts only when the score beats the high score: it flags a new record, reports to the social
	/// leaderboard if signed in, and saves to PlayerPrefs.
	/// </summary>
	public static void SaveHighScore(){
		string id = GlobalValues.ANDROID_LEABOARD_ID;
		if (GlobalValues.score > GlobalValues.highScore) {
			GlobalValues.isShowNewRecord = true;
			GlobalValues.highScore = (int)GlobalValues.score;
			// The high score, reported and saved, is clamped to MAX_SCORE.
			if (GlobalValues.highScore > GlobalValues.MAX_SCORE) {
				GlobalValues.highScore = GlobalValues.MAX_SCORE;
			}
			if (Social.localUser.authenticated)
				Social.ReportScore ((long)GlobalValues.highScore, id, OnScoreReported);
			PlayerPrefs.SetInt ("highScore", GlobalValues.highScore);
			PlayerPrefs.Save ();
		}
	}

	public static void createThisLVMonster(){

	}

	/// <summary>
	/// Each mode sets up the next monster: MODE_MONSTER picks a multiplier first, and MODE_KILLER
	/// resets the life from the [mode][level] table and whitens every life icon.
	/// </summary>
	public static void createMonster(){
		if (GlobalValues.playModeNow == GlobalValues.MODE_MONSTER) {
			CreateMultiNumber (); //噬掉怪會生成一個乘號
			GameObject monsterObj = UnityEngine.Object.Instantiate (GlobalValues.MonsterType1ObjArr [GlobalValues.playLVNow]) as GameObject;
			monsterObj.transform.SetParent(GlobalValues.monsterObj.GetComponent<MonsterTraScript>().monsterAnimeParent.transform, false);
		} else if (GlobalValues.playModeNow == GlobalValues.MODE_KILLER) {
			GlobalValues.monsterLifeNow = GlobalValues.MONSTER_LIFE_ARR [GlobalValues.playModeNow] [GlobalValues.playLVNow];
			int count = GlobalValues.monsterLifeObj.transform.childCount;
			for (int i = 0; i < count; i++) {
				GlobalValues.monsterLifeObj.transform.GetChild (i).GetComponent<Image> ().color = GlobalValues.WHITE_COLOR;
			}
			GameObject monsterObj = UnityEngine.Object.Instantiate (GlobalValues.MonsterType2ObjArr [GlobalValues.playLVNow]) as GameObject;
			monsterObj.transform.SetParent(GlobalValues.monsterObj.GetComponent<MonsterTraScript>().monsterAnimeParent.transform, false);
			DisplayLeftMonster();
		}else if(GlobalValues.playModeNow == GlobalValues.MODE_EATER){
			DisplayLeftMonster();
		}else if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN){
			DisplayLeftMonster();
		}
	}
	public static void CreateMultiNumber(){
		if (GlobalValues.playModeNow == GlobalValues.MODE_MONSTER) {
			// Range over ints excludes 10, giving 1 to 9, which maps to sprites 0 to 8.
			GlobalValues.multiNumber = UnityEngine.Random.Range (1, 10);
			GlobalValues.multiNumberObj.GetComponent<Image> ().sprite = GlobalValues.BtnNumberSprArr [GlobalValues.multiNumber - 1];
		}else if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN){
			int btn_number;
			int btn_number_2;
			int index;
			int i;
			int count = GlobalValues.BtnNumberListTra .childCount;
			List<int> list = new List<int>();
			// Each ordered pair of buttons with equal numbers adds one entry, so a number on k
			// buttons appears k(k-1) times and is weighted by that count; example [2,2,5] gives
			// [2,2].
			for(index = 0; index < count; ++index){
				btn_number = GlobalValues.BtnNumberListTra.GetChild(index).GetComponent<BtnNumberCtrlAttack>().getNumber();
				for(i = 0; i < count; ++i){
					if(index != i){
						btn_number_2 = GlobalValues.BtnNumberListTra.GetChild(i).GetComponent<BtnNumberCtrlAttack>().getNumber();
						if(btn_number == btn_number_2){
							list.Add(btn_number);
						} 
					}
				}
			}
			// Needs at least one number shown on two buttons; with none the list is empty and the
			// index throws.
			GlobalValues.multiNumber = list[UnityEngine.Random.Range(0, list.Count)];

			// 0 to 49 split at 25 gives each prefab an even chance.
			int rand = UnityEngine.Random.Range (0, 50);
			GameObject new_multi_num = null;
			if(rand < 25)
				new_multi_num = UnityEngine.Object.Instantiate(GlobalValues.multiNumberArr[0]) as GameObject;
			else 
				new_multi_num = UnityEngine.Object.Instantiate(GlobalValues.multiNumberArr[1]) as GameObject;
			
			new_multi_num.GetComponent<MultiNumberCtrl>().numberText.GetComponent<Text>().text = GlobalValues.multiNumber + "";
			new_multi_num.GetComponent<MultiNumberCtrl>().flyObj.GetComponent<Animator>().SetTrigger("fly");
			new_multi_num.transform.SetParent(GlobalValues.multiNumberObj.transform, false);
		}
	}
	public static void DisplayLeftMonster(){
		GlobalValues.monsterLeftObj.GetComponent<Text> ().text = GlobalValues.monsterLeftNow + "/" + GlobalValues.MONSTER_AMOUNT_ARR [GlobalValues.playModeNow] [GlobalValues.playLVNow];
	}

	/// <summary>
	/// Clamps to 0 through PLAYER_ACT_TIME_MAX; reaching the max stops the refill timer and records
	/// the time. Example: max + 3 becomes max.
	/// </summary>
	public static void SetplayerActValue(int v){
		GlobalValues.playerActValue = v;
		if (GlobalValues.playerActValue >= GlobalValues.PLAYER_ACT_TIME_MAX) {
			GlobalValues.playerActValue = GlobalValues.PLAYER_ACT_TIME_MAX;
			GlobalValues.playerActTimeTra.GetComponent <PlayerActTimeCtrl>().stopCoroutine();
			GlobalValues.playerActTimeTra.GetComponent<PlayerActTimeCtrl> ().transTime (0);
			SaveLastTimeAddAct();
		}
		if (GlobalValues.playerActValue < 0) {
			GlobalValues.playerActValue = 0;
		}
		
		if(GlobalValues.actValueTextTra != null)
			GlobalValues.actValueTextTra.GetComponent <Text>().text = GlobalValues.playerActValue + "";
		PlayerPrefs.SetInt("playerActValue", GlobalValues.playerActValue);
	}

	public static void SaveLastTimeAddAct(){
		GlobalValues.lastAddActTime = System.DateTime.Now;
		// PlayerPrefs has no long type, so ToBinary is stored as a string;
		// DateTime.FromBinary(long.Parse(...)) reads it back.
		PlayerPrefs.SetString ("lastAddActTime", GlobalValues.lastAddActTime.ToBinary().ToString());
	}

	internal static void OnScoreReported (bool success) {
	}
}
