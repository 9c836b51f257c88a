using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class OpAnimeCtrl : MonoBehaviour{
	public GameObject[] animes;
	public int animeType;
	public float speed;
	public GameObject audioPlayerObj;
	public Image panelImg;

	public OpAnimeCtrl(){
		animeType = (int)LeanTweenType.easeInOutQuad;
		speed = 1.5f;
	}

	/// <summary>
	/// Runs before Start, so the audio player and tutorial flag are set before the intro tween
	/// finishes and loadNextScene reads the flag.
	/// </summary>
	public virtual void Awake(){
		// The first object assigned wins; later scenes with their own audio player object leave
		// the global one unchanged.
		if(GlobalValues.audioPlayerObj == null){
			GlobalValues.audioPlayerObj = audioPlayerObj;
		}
		if(PlayerPrefs.HasKey("isPlayedTutorial")){
			GlobalValues.isPlayedTutorial = PlayerPrefsX.GetBool("isPlayedTutorial");
		}else{
			GlobalValues.isPlayedTutorial = false;
			PlayerPrefsX.SetBool("isPlayedTutorial",GlobalValues.isPlayedTutorial);
			PlayerPrefs.Save();
		}
	}

	public virtual void Start(){
		// Fades the first anime in from alpha 0 to 1 over speed seconds (1.5 by default), then
		// runs fadeOutPanel.
		LeanTween.value(gameObject, setAnimeAlpha, 0, 1, speed)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(fadeOutPanel);
	}

	public virtual void setAnimeAlpha(float val){
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void c1(){
		LeanTween.value(gameObject, f2, 1, 0, speed)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(fadeOutPanel);
		LeanTween.value(gameObject, f2_1, 0, 1, speed)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(fadeOutPanel);
	}
		
	public virtual void f2(float val){
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void f2_1(float val){
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	/// <summary>
	/// Fades the panel image's colour alpha from 1 to 0 over a fixed one second, then loadNextScene
	/// picks the next scene.
	/// </summary>
	public virtual void fadeOutPanel(){
		panelImg = animes[0].GetComponent<Image>();
		LeanTween.value(gameObject, setPanelAlpha, 1, 0, 1)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(loadNextScene);
	}

	public virtual void setPanelAlpha(float val){
		panelImg.color = new Color(1,1,1,val);
	}

	public virtual void loadNextScene(){
		// Cancels any tweens still running on this object before the scene is unloaded.
		LeanTween.cancel(gameObject);
		// Players who have finished the tutorial go to the menu; everyone else goes to the
		// tutorial.
		if(GlobalValues.isPlayedTutorial){
			Application.LoadLevel("menu");
		}else{
			Application.LoadLevel("tutorial");
		}
	}
}
