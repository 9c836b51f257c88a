/*
 * Sets up a level when the game scene loads. Awake copies the scene's references into
 * GlobalValues, picking each per-mode array entry by playModeNow. It then resets the level's state
 * from tables indexed by mode and level. Start spawns the first monster, opens the ready panel and
 * shows the saved best time. In killer mode Start only shows the remaining count, because
 * GameTimeSlider creates that monster when the timer starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class GameInit : MyMonoBehaviour {

	public GameObject stopPanel;
	public GameObject loadingPanel;
	
	public Transform BtnNumberListTra;
	public Transform monsterTra;
	
	public Transform playModeTra;
	
	public GameObject readyPanelObj;
	
	public GameObject gameTimeSlider;
	public GameObject[] monsterLifeObj;
	public GameObject[] multiNumberObj;
	public GameObject[] monsterObj;
	public GameObject[] monsterLeftObj;
	
	public Transform[] playerLifeTra;

	public Transform heartTra;
	public Transform digitAnimeTra;
	
	public GameObject thisModeBestScoreTextObj;

	public Transform catAnimeTra;

	public GameObject leftTimeText;

	public override void Awake()
	{
		Input.multiTouchEnabled = false;

		// While changeTime is 0 it is bumped and build index 0 is loaded. LoadLevel does not end
		// this method, so the assignments below still run.
		if(GlobalValues.changeTime == 0)
		{
			GlobalValues.changeTime++;
			Application.LoadLevel(0);
		}

		GlobalValues.stopPanel = stopPanel;
		GlobalValues.loadingPanel = loadingPanel;
		
		GlobalValues.BtnNumberListTra = BtnNumberListTra;
		GlobalValues.monsterTra = monsterTra;
		
		GlobalValues.playModeTra = playModeTra;
		// Enables the child matching the current mode; the children are ordered by mode index.
		playModeTra.GetChild(GlobalValues.playModeNow).gameObject.SetActive(true);
		
		GlobalValues.readyPanelObj = readyPanelObj;
		
		GlobalValues.gameTimeSlider = gameTimeSlider;
		
		GlobalValues.thisModeBestScoreTextObj = thisModeBestScoreTextObj;
		
		GlobalValues.heartTra = heartTra;
		GlobalValues.digitAnime = digitAnimeTra.GetComponent<Animator>();
		GlobalValues.catAnime = catAnimeTra.GetComponent<Animator>();

		GlobalValues.leftTimeText = leftTimeText;

		// Clearing these keeps the action timer, which survives scene loads, from writing to menu
		// text that is gone.
		GlobalValues.actValueTextTra = null;
		GlobalValues.actTimeTextTra = null;
		
		GlobalValues.monsterLifeObj = monsterLifeObj[GlobalValues.playModeNow];
		GlobalValues.multiNumberObj = multiNumberObj[GlobalValues.playModeNow];
		GlobalValues.monsterObj = monsterObj[GlobalValues.playModeNow];
		GlobalValues.monsterLeftObj = monsterLeftObj[GlobalValues.playModeNow];
		GlobalValues.playerLifeTra = playerLifeTra[GlobalValues.playModeNow];
		
		GlobalValues.firstBtnNumber = -1;
		GlobalValues.thisI = -1;
		
		GlobalValues.isCanBtnNumber = true;
		
		// GameTimeSlider.Awake takes its maximum from nowTimeMax.
		GlobalValues.nowTimeMax = GlobalValues.TIME_MAX_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow];
		
		GlobalValues.playerLifeNow = GlobalValues.PLAYER_LIFE_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow];
		GlobalValues.playerAtkNow = GlobalValues.PLAYER_ATK_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow];
		
		GlobalValues.monsterLifeNow = GlobalValues.MONSTER_LIFE_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow];
		GlobalValues.monsterLeftNow = GlobalValues.MONSTER_AMOUNT_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow];
		GlobalValues.monsterName = GlobalValues.MONSTER_NAME[GlobalValues.playModeNow][GlobalValues.playLVNow];
		
		GlobalValues.multiRightTime = 0;
		
		GlobalValues.score = 0;
		
		GlobalValues.result = 0;
		
		GlobalValues.BtnAnimeForOnce = false;
		
		GlobalValues.isMulti = false;
		
		// Nine hit counters, indexed by number minus one.
		GlobalValues.mvpArr = new int[9];
	}
	
	public override void Start () 
	{
		
		if(GlobalValues.playModeNow != GlobalValues.MODE_KILLER)
		{
			GlobalFuncs.createMonster();
		}
		else
		{
			GlobalFuncs.DisplayLeftMonster();
		}

		GlobalValues.readyPanelObj.SetActive(true);

		int[] playerSecArr = null;
		
		switch(GlobalValues.playModeNow)
		{
		case 0:
			playerSecArr = GlobalValues.playerSec0;
			break;
		case 1:
			playerSecArr = GlobalValues.playerSec1;
			break;
		case 2:
			playerSecArr = GlobalValues.playerSec2;
			break;
		case 3:
			playerSecArr = GlobalValues.playerSec3;
			break;
			
		}

		// Shows the best time for this mode and level, for example "Best 12s".
		GlobalValues.thisModeBestScoreTextObj.GetComponent<Text>().text = "Best " + (playerSecArr[GlobalValues.playLVNow]) + "s";

	}

}
