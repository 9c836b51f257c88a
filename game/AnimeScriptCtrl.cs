/*
 * Provides one-argument or parameterless methods that play or stop audio through the shared
 * AudioPlayer, load a scene, destroy destroyObj, fire Animator triggers on tutorialMonster and
 * store the tutorial-played flag.
 */
using UnityEngine;

[System.Serializable]
public class AnimeScriptCtrl : MonoBehaviour {
	public GameObject destroyObj;
	public GameObject tutorialMonster;
	public virtual void tutorialToggle(){}

	public virtual void audioPlay(string music){
		// The argument is a key that GlobalFuncs.FindGlobalValues turns into an audio name; sound
		// effects play once on the AUDIO_SND_INDEX channel.
		string audio = GlobalFuncs.FindGlobalValues(music);
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX,audio,false);
	}

	public virtual void audioBGMPlayNoLoop(string music){
		string audio = GlobalFuncs.FindGlobalValues(music);
		// Uses the BGM channel but does not loop, unlike the looping BGM that BtnStart starts.
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX,audio,false);
	}

	public virtual void audioStop(int c){
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().stopAudio(c);
	}

	/// <summary>
	/// Counts the scene change, then loads the named scene.
	/// </summary>
	public virtual void changeScene(string scene){
		GlobalValues.changeTime++;
		Application.LoadLevel(scene);
	}

	public virtual void destroy(){
		Destroy(destroyObj);
	}

	public virtual void tAtk1(){
		tutorialMonster.GetComponent<Animator>().SetTrigger("atk1");
	}

	public virtual void tAtk2(){
		tutorialMonster.GetComponent<Animator>().SetTrigger("atk2");
	}

	public virtual void tDie(){
		tutorialMonster.GetComponent<Animator>().SetTrigger("die");
	}

	/// <summary>
	/// Saves at once, so the flag outlasts a quit; OpAnimeCtrl reads it to send later launches to
	/// the menu instead of the tutorial.
	/// </summary>
	public virtual void isPlayedTutorial(){
		GlobalValues.isPlayedTutorial = true;
		PlayerPrefsX.SetBool("isPlayedTutorial",GlobalValues.isPlayedTutorial);
		PlayerPrefs.Save();
	}
}
