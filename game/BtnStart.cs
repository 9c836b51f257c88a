/*
 * Starts a scene change from a button. It plays the click sound and, if musicName is set, starts
 * it as looping BGM. It then fades fadePanel's image from clear to opaque white and loads scene
 * when the fade ends. With isJudgeAct set, the move costs one act point, and with none left it
 * instantiates GlobalValues.adObj instead.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BtnStart : MonoBehaviour {
	public int animeType;
	public float speed;
	public GameObject fadePanel;
	private Image fadeImage;
	public string scene;
	public string musicName;
	public bool isJudgeAct;

	public BtnStart(){
		animeType = (int)LeanTweenType.easeInOutQuad;
		speed = 1.0f;
		scene = string.Empty;
	}

	public virtual void onBtn() {
		if(isJudgeAct){
			int playerAct = GlobalValues.playerActValue;
			if(playerAct > 0){
				GlobalValues.playerActValue--;
				GlobalFuncs.SetplayerActValue(GlobalValues.playerActValue);
				// The refill timer starts only on the step down from full. With a maximum of 5,
				// going from 5 to 4 starts it and saves the time, while 4 to 3 leaves the running
				// count alone.
				if(GlobalValues.playerActValue == GlobalValues.PLAYER_ACT_TIME_MAX - 1){
					GlobalValues.playerActTimeTra.GetComponent<PlayerActTimeCtrl>().startTimeCount(GlobalValues.ADD_ACT_TIME);
					GlobalFuncs.SaveLastTimeAddAct();
				}
				fadePanel.SetActive(true);
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX, GlobalValues.AUDIO_SND_CLICK, false);
				// An empty musicName keeps the current BGM playing.
				if(musicName != string.Empty) GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, musicName, true);
				fadeImage = fadePanel.GetComponent<Image>();
				LeanTween.value(gameObject, setFadeAlpha, 0, 1, speed)
					.setEase((LeanTweenType)animeType)
					.setOnComplete(onFadeComplete);
			}else{
				Instantiate(GlobalValues.adObj);
			}
		}else{
			fadePanel.SetActive(true);
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX, GlobalValues.AUDIO_SND_CLICK, false);
			if(musicName != string.Empty) GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, musicName, true);
			fadeImage = fadePanel.GetComponent<Image>();
			LeanTween.value(gameObject, setFadeAlpha, 0, 1, speed)
				.setEase((LeanTweenType)animeType)
				.setOnComplete(onFadeComplete);
		}
	}
	
	public virtual void setFadeAlpha(float val){
		fadeImage.color = new Color(1, 1, 1, val);
	}

	public virtual void onFadeComplete(){
		GlobalValues.changeTime++;
		Application.LoadLevel(scene);
	}
}
