/*
 * A pre-level countdown that starts each time its panel is enabled and shows the rounded seconds.
 * At zero it starts the game timer, spawns the first multi number in marksman mode and hides
 * itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class ReadyCount : TimeCount 
{
	public GameObject numberObj;
	private Text numberText;

	public override void Awake()
	{
		numberText = numberObj.GetComponent<Text>();
	}

	public override void OnEnable()
	{
		startTimeCount(GlobalValues.READY_TIME);
	}

	protected override void timeCounting(float seconds)
	{
		numberText.text = "" + Mathf.Round(seconds);

	}

	protected override void timeUp()
	{
		numberText.text = "0";
		GlobalValues.gameTimeSlider.GetComponent<GameTimeSlider>().startCount();
		
		if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
		{
			GlobalFuncs.CreateMultiNumber();
		}
		
		CachedGameObject().SetActive(false);
	}
}
