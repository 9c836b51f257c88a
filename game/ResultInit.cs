/*
 * Sets up the result screen from round state held in GlobalValues. Awake stores this scene's UI
 * transforms in GlobalValues, reloads scene 0 once while changeTime is 0, picks the best-times
 * array for the current mode, shows the fail or success panels and finds the mvp index. Start runs
 * after Awake and uses the playerSec and mvp values it set. It plays the result music, fills the
 * title, score and best-time texts, saves a new best time on a faster win, and then moves
 * playLVNow to the next level.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ResultInit : MyMonoBehaviour {
	/// <summary>
	/// failMode and failModeTitle are indexed by playModeNow, so each needs an entry for every mode
	/// value in use.
	/// </summary>
	public GameObject[]	failMode;
	public GameObject[]	failModeTitle;
	public GameObject	successMode;
	public GameObject	failBtn;
	public GameObject	successBtn1;
	public GameObject	successBtn2;
	public GameObject	titleText;
	public GameObject	bestText;
	public GameObject	scoreText;
	public GameObject	mvpObj;
	public Transform	actValueTextTra;
	public Transform	actTimeTextTra;
	/// <summary>
	/// Holds a reference to the mode's GlobalValues array rather than a copy, so writing a record
	/// in Start also changes GlobalValues.playerSecN.
	/// </summary>
	int[]		playerSec;
	/// <summary>
	/// Index into mvpArr that Start also uses to pick the sprite from BtnNumberSprArr.
	/// </summary>
	int			mvp = 0;
	public GameObject	loadingPanel;
	// Use this for initialization
	public override void Awake () {
		// Stored before the SetplayerActValue call so that call and any later reader of
		// GlobalValues see this scene's objects.
		GlobalValues.actValueTextTra = actValueTextTra;
		GlobalValues.actTimeTextTra = actTimeTextTra;
		GlobalValues.loadingPanel = loadingPanel;
		GlobalFuncs.SetplayerActValue(GlobalValues.playerActValue);

		//GameMain用処理
		if(GlobalValues.changeTime == 0){
			// The counter is raised before LoadLevel(0), so the check fails on the next visit and
			// the redirect happens only while changeTime is 0.
			GlobalValues.changeTime++;
			Application.LoadLevel(0);
		}

		//スコアの初期化
		if(GlobalValues.playModeNow == GlobalValues.MODE_MONSTER)
			playerSec = GlobalValues.playerSec0;
		else if(GlobalValues.playModeNow == GlobalValues.MODE_KILLER)
			playerSec = GlobalValues.playerSec1;
		else if(GlobalValues.playModeNow == GlobalValues.MODE_EATER)
			playerSec = GlobalValues.playerSec2;
		else if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
			playerSec = GlobalValues.playerSec3;

		// A result of 0 is a loss; any other value counts as a win.
		if(GlobalValues.result == 0){
			failMode[GlobalValues.playModeNow].SetActive(true);
			failBtn.SetActive(true);
		}else{
			successMode.SetActive(true);
			//クリアした場合
			if(GlobalValues.playLVNow < GlobalValues.LV_NUM-1)
				successBtn1.SetActive(true);
			else
				successBtn2.SetActive(true);

			//MVPソート
			int mvp_ALL_NUM = GlobalValues.mvpArr.Length;
			// Leaves mvp at the index of the largest mvpArr value; on ties the later index wins,
			// and mvp stays 0 for an empty array.
			for(int i=0; i<mvp_ALL_NUM; i++){
				for(int j=0; j<mvp_ALL_NUM; j++){
					if(GlobalValues.mvpArr[i] >= GlobalValues.mvpArr[j]
						&& GlobalValues.mvpArr[i] >= GlobalValues.mvpArr[mvp]){
						mvp = i;
					}else{
						break;
					}
				}
			}
		}

		// Mode 0 shows monster life through MonsterLifeCtrl; other modes show monsters left as
		// text, e.g. "3/10".
		if(GlobalValues.playModeNow != GlobalValues.MODE_MONSTER)
			failModeTitle[GlobalValues.playModeNow].GetComponent<Text>().text = 
			GlobalValues.monsterLeftNow + "/" + GlobalValues.MONSTER_AMOUNT_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow];
		else
			failModeTitle[GlobalValues.playModeNow].GetComponent<MonsterLifeCtrl>().setLife(GlobalValues.monsterLifeNow);
	}
	// Use this for initialization
	public override void Start () {
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, "result", false);
		string titleText_str = null;
		string scoreText_str = null;
		// The score is seconds, rounded, so 12.5 becomes 12 under banker's rounding.
		int playerScore = (int)Mathf.Round(GlobalValues.score);

		if(GlobalValues.result == 0){
			titleText_str = "Game Over";
			scoreText_str = "fail....";
		}else{
			titleText_str = "Congratulation !";
			scoreText_str = playerScore+"s";
			mvpObj.GetComponent<Image>().sprite = GlobalValues.BtnNumberSprArr[mvp];
		}

		//記録更新
		if(playerScore < playerSec[GlobalValues.playLVNow] && GlobalValues.result != 0){
			playerSec[GlobalValues.playLVNow] = playerScore;
			// Each mode saves under its own key, matching the array that Awake picked.
			if(GlobalValues.playModeNow == GlobalValues.MODE_MONSTER)
				PlayerPrefsX.SetIntArray("playerSec0", playerSec);
			else if(GlobalValues.playModeNow == GlobalValues.MODE_KILLER)
				PlayerPrefsX.SetIntArray("playerSec1", playerSec);
			else if(GlobalValues.playModeNow == GlobalValues.MODE_EATER)
				PlayerPrefsX.SetIntArray("playerSec2", playerSec);
			else if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
				PlayerPrefsX.SetIntArray("playerSec3", playerSec);

			// Writes the preferences to disk now rather than waiting for the application to quit.
			PlayerPrefs.Save();
		}

		titleText.GetComponent<Text>().text = titleText_str;
		// Reads the best time after any update, so a new record shows the same number as the
		// score.
		bestText.GetComponent<Text>().text = playerSec[GlobalValues.playLVNow]+"";
		scoreText.GetComponent<Text>().text = scoreText_str+"";

		//GameMain用処理
		if(GlobalValues.result != 0 && GlobalValues.playLVNow < GlobalValues.LV_NUM-1)
			GlobalValues.playLVNow++;
	}
}
