using UnityEngine;
using UnityEngine.UI;
using System;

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
	/// finishes and ct reads the flag.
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
		Action<float> completeCb1 = delegate(float val) {f1(val);};
		Action completeCb2 = delegate() {c2();};
		// Fades the first anime in from alpha 0 to 1 over speed seconds (1.5 by default), then
		// runs c2.
		LeanTween.value(gameObject, completeCb1, 0, 1, speed)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(completeCb2);
	}

	public virtual void f1(float val){
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void c1(){
		Action<float> completeCb2 = delegate(float val) {f2(val);};
		Action<float> completeCb2_1 = delegate(float val) {f2_1(val);};
		Action completeCb2_2 = delegate() {c2();};

		LeanTween.value(gameObject, completeCb2, 1, 0, speed)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(completeCb2_2);
		LeanTween.value(gameObject, completeCb2_1, 0, 1, speed)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(completeCb2_2);
	}
		
	public virtual void f2(float val){
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	public virtual void f2_1(float val){
		animes[0].GetComponent<CanvasGroup>().alpha = val;
	}

	/// <summary>
	/// Fades the panel image's colour alpha from 1 to 0 over a fixed one second, then ct picks the
	/// next scene.
	/// </summary>
	public virtual void c2(){
		panelImg = animes[0].GetComponent<Image>();
		Action<float> completeCb2 = delegate(float val) {ft(val);};
		Action completeCb3 = delegate() {ct();};
		LeanTween.value(gameObject, completeCb2, 1, 0, 1)
			.setEase((LeanTweenType)animeType)
			.setOnComplete(completeCb3);
	}

	public virtual void ft(float val){
		panelImg.color = new Color(1,1,1,val);
	}

	public virtual void ct(){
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
