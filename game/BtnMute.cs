/*
 * A mute toggle whose state is saved as the string "1" or "0" under isAudioMute, with unmuted as
 * the default when nothing is saved. Awake loads the saved flag, sets on to its opposite and calls
 * onBtn once. That single toggle applies the saved state to the sprite, the audio player and
 * preferences.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class BtnMute : MyMonoBehaviour {
	
	private Button btn;
	
	private bool on;
	
	private Sprite normalSprite;
	public override void Awake()
	{
		
		btn = CachedGameObject().GetComponent<Button>();
		
		normalSprite = btn.image.sprite;

		//get init
		string str =  PlayerPrefs.GetString("isAudioMute");
		if(!string.IsNullOrEmpty(str))
		{
			if(str == "1")
			{
				GlobalValues.isAudioMute = true;
			}
			else
			{
				GlobalValues.isAudioMute = false;
			}

		}
		else
		{
			GlobalValues.isAudioMute = false;

			PlayerPrefs.SetString("isAudioMute","0");
			PlayerPrefs.Save();
		}

		if(GlobalValues.isAudioMute)
		{
			on = false;
		}
		else
		{
			on = true;
		}

		onBtn();
	}
	
	public override void onBtn()
	{
		if(on == false)
		{
			on = true;
			
			btn.image.sprite = btn.spriteState.pressedSprite;
			
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setMuteAll(true);
			
			PlayerPrefs.SetString("isAudioMute","1");
		}
		else
		{
			on = false;
			
			btn.image.sprite = normalSprite;
			
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setMuteAll(false);
			
			PlayerPrefs.SetString("isAudioMute","0");

		}

		PlayerPrefs.Save();
		
	}
}
