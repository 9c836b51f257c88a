/*
 * On click, resolves musicName through GlobalFuncs.FindGlobalValues and plays the result once on
 * the shared AudioPlayer's third sound channel.
 */
using UnityEngine;

[System.Serializable]
public class BtnAudio : MonoBehaviour {
	public string musicName;

	public virtual void onBtn () {
		musicName = GlobalFuncs.FindGlobalValues(musicName);
		GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX3,musicName,false);
	}
}
