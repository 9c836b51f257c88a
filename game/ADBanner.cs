/*
 * Keeps a single banner-ad holder alive across scenes and, on Start, asks Prime31 AdMob for a
 * bottom-centred smart banner. Debug or test builds pass the fixed literal IDs; other builds pass
 * the iOS and Android IDs from GlobalValues.
 */
using UnityEngine;

[System.Serializable]
public class ADBanner : MonoBehaviour {
	[System.NonSerialized]
	public static ADBanner instance;

	public virtual void Awake() {
		// The first instance becomes the static instance, and any later copy destroys its own
		// object.
		if (instance == null) {
			instance = this;
		}else{
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad(this.gameObject);
	}

	public virtual void Start() {
		if(Debug.isDebugBuild || GlobalValues.isTest){
			Prime31.AdMob.createBanner("ca-app-pub-3940256099942544/2934735716", "ca-app-pub-3940256099942544/2934735716", Prime31.AdMobBanner.SmartBanner, Prime31.AdMobLocation.BottomCenter);
		}else{
			Prime31.AdMob.createBanner(GlobalValues.AD_MOB_BANNER_IOS, GlobalValues.AD_MOB_BANNER_ANDROID, Prime31.AdMobBanner.SmartBanner, Prime31.AdMobLocation.BottomCenter);
		}
	}
}
