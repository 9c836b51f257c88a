/*
 * Starting a level costs one action point: with points left it spends one, saves it, records the
 * chosen level and loads the main scene; with none it spawns the ad object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class BtnChooseLV : MyMonoBehaviour
{
	public int lv;

	public override void Awake()
	{
		
	}

	public override void onBtn()
	{
		if(GlobalValues.playerActValue > 0)
		{
			GlobalValues.playerActValue--;
			
			GlobalFuncs.SetplayerActValue(GlobalValues.playerActValue);
			
			GlobalValues.playLVNow = lv;

			// Only a spend from a full stock restarts the refill countdown and saves its start
			// time.
			if(GlobalValues.playerActValue == GlobalValues.PLAYER_ACT_TIME_MAX - 1)
			{
				GlobalValues.playerActTimeTra.GetComponent<PlayerActTimeCtrl>().startTimeCount(GlobalValues.ADD_ACT_TIME);
				GlobalFuncs.SaveLastTimeAddAct();
			}

			Application.LoadLevel("main");


		}
		else
		{
			Instantiate(GlobalValues.adObj);

		}
		
	}

}
