/*
 * A level countdown built on TimeSlider that mirrors the remaining time into GlobalValues and the
 * on-screen seconds. Each expiry costs a life; at zero lives the game ends, otherwise a new multi
 * number is made and the full time restarts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class GameTimeSlider : TimeSlider 
{

	public override void Awake()
	{
		timeMax = GlobalValues.nowTimeMax;
	}
	
	public override void startCount ()
	{

		if(GlobalValues.playModeNow == GlobalValues.MODE_KILLER)
		{
			GlobalFuncs.createMonster();
		}

		base.startCount ();
	}

	public override void timeCounting ( float nowTime)
	{
		GlobalValues.nowTime = nowTime;

		int showV = (int)Mathf.Round(nowTime);

		GlobalValues.leftTimeText.GetComponent<Text>().text = showV + "s";

	}



	public override void timeOutFunc()
	{
		GlobalValues.nowTime = 0;
		
		GlobalValues.playerLifeNow --;
		
		if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
		{
			// Marksman darkens the life icon at the new count; for example, going from 3 to 2
			// darkens child 2.
			GlobalValues.playerLifeTra.GetChild(GlobalValues.playerLifeNow).GetComponent<Image>().color = GlobalValues.DARK_COLOR;
		}
		
		if(GlobalValues.playerLifeNow <= 0)
		{
			
			GlobalFuncs.GameOver();
			
		}
		else
		{
			
			//generate next multi number
			GlobalFuncs.CreateMultiNumber();
			
			setTime(timeMax);
			
		}
	}
	


}
