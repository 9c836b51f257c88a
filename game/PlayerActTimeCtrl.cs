/*
 * Refills action points over time across scenes. The first Start while isFirstInitActTime is false
 * credits every full ADD_ACT_TIME interval since the saved lastAddActTime and resumes the partial
 * interval. After that, each countdown expiry adds one point and saves the time until
 * PLAYER_ACT_TIME_MAX is reached, when the display shows 0:00.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class PlayerActTimeCtrl : TimeCount
{

	[NonSerialized]
	public static PlayerActTimeCtrl instance;

	public override void Awake()
	{
		// The first instance is kept and survives scene loads; later copies are destroyed.
		if(instance == null)
		{
			instance = this;	
		}
		else
		{
			Destroy(CachedGameObject());
		}

		DontDestroyOnLoad(CachedGameObject());
		
	}

	public override void Start ()
	{
		float leftTime = 0f;

		if(!GlobalValues.isFirstInitActTime)
		{
			GlobalValues.isFirstInitActTime = true;

			TimeSpan addTimeSpan = System.DateTime.Now.Subtract(GlobalValues.lastAddActTime);
			float addTime= (float)addTimeSpan.TotalSeconds;
			
			// With ADD_ACT_TIME 300 and 700 s elapsed, 2 energy is added and leftTime is 200.
			int countV = (int)(addTime / GlobalValues.ADD_ACT_TIME);
			
			leftTime = GlobalValues.ADD_ACT_TIME - addTime % GlobalValues.ADD_ACT_TIME;
			
			if(countV > 0)
			{
				Debug.Log(countV);
				GlobalValues.playerActValue += countV;
				// lastAddActTime advances only by whole intervals, so the partial interval keeps
				// counting; it is saved as a DateTime binary string.
				GlobalValues.lastAddActTime = GlobalValues.lastAddActTime.AddSeconds(countV * GlobalValues.ADD_ACT_TIME);
				PlayerPrefs.SetString("lastAddActTime", GlobalValues.lastAddActTime.ToBinary().ToString());
			}

		}

		
		GlobalFuncs.SetplayerActValue(GlobalValues.playerActValue);
		
		if(GlobalValues.playerActValue < GlobalValues.PLAYER_ACT_TIME_MAX)
		{
			// leftTime stays 0 on every later Start, so those restart a full interval.
			if(leftTime > 0)
			{
				startTimeCount(leftTime);
				
				leftTime = 0;
			}
			else
			{
				startTimeCount(GlobalValues.ADD_ACT_TIME);
				
			}
		}
		else
		{
			// At the maximum the countdown is stopped and shows 0:00.
			StopCoroutine("CountDown");
			transTime(0f);
			
		}

	}

	protected override void timeCounting(float seconds)
	{
		transTime(seconds);
	}
	
	protected override void timeUp()
	{
		if(GlobalValues.playerActValue < GlobalValues.PLAYER_ACT_TIME_MAX)
		{
			GlobalValues.playerActValue++;
			
			GlobalFuncs.SetplayerActValue(GlobalValues.playerActValue);
			
			GlobalFuncs.SaveLastTimeAddAct();
			
			if(GlobalValues.playerActValue < GlobalValues.PLAYER_ACT_TIME_MAX)
			{
				startTimeCount(GlobalValues.ADD_ACT_TIME);
			}
			else
			{
				StopCoroutine("CountDown");
				transTime(0f);
				
			}
		}
		else
		{
			StopCoroutine("CountDown");
			transTime(0f);
		}
	}

	public virtual void transTime(float seconds)
	{
		// Text is written only while a menu has set actTimeTextTra; GameInit clears it in levels.
		if(GlobalValues.actTimeTextTra != null)
		{
			int secs = (int)Mathf.Round(seconds);

			// 125 s shows as "2:05".
			int minutes = secs/60;
			int remainSecs = secs % 60;

			GlobalValues.actTimeTextTra.GetComponent<Text>().text = "" + minutes + ":" + remainSecs.ToString("00");
		}


	}

}
