/*
 * Shows one Unity Ads video as soon as the service is ready. Finishing, skipping or failing all
 * refill act points to the maximum and reset the refill timer. While waiting, it shows the loading
 * panel and counts down AD_LOADING_TIME, and if the time runs out it grants the refill without an
 * ad. IsAds lets only one of these two paths run.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class UnityAdsForNextLevel : MyMonoBehaviour{
	private string gameID;
	private string LogMsg;
	private bool IsAds;
	public string zoneStr;
	private float time;

	public UnityAdsForNextLevel(){
		gameID = string.Empty;
		LogMsg = "LogMsg : ";
		zoneStr = "rewardedVideoZone";
	}

	public override void Awake () {
		gameID = GlobalValues.ANDROID_UNITYADS_ID;
		Advertisement.Initialize(gameID, GlobalValues.isTest);
		time = GlobalValues.AD_LOADING_TIME;
	}
	
	public override void Update () {
		if (Advertisement.isReady() && IsAds == false) {
			ShowOptions options = new ShowOptions();

			// All three results call the same handler, so the reward does not depend on watching
			// to the end.
			options.resultCallback = delegate(ShowResult result) {
				switch (result) {
					case ShowResult.Finished:
						afterAdAppear();
						break;
					case ShowResult.Skipped:
						afterAdAppear();
						break;
					case ShowResult.Failed:
						afterAdAppear();
						break;
				}
			};

			Advertisement.Show(zoneStr,options);
			LogMsg = string.Empty;
			IsAds = true;
		}else{
			if(IsAds == false){
				time -= Time.deltaTime;
				GlobalValues.loadingPanel.SetActive(true);
				// When the wait runs out the reward is given once without an ad.
				if(time <= 0){
					GlobalValues.loadingPanel.SetActive(false);
					afterAdAppear();
					IsAds = true;
				}
				LogMsg = "Loading...";
			}
		}
	}
	
	public virtual void afterAdAppear(){
		// The refill happens only for the default zone. With another zoneStr nothing happens here,
		// and the loading panel is not hidden.
		if(zoneStr == "rewardedVideoZone"){
			GlobalValues.loadingPanel.SetActive(false);
			GlobalFuncs.SetplayerActValue(GlobalValues.PLAYER_ACT_TIME_MAX);
			GlobalFuncs.SaveLastTimeAddAct();
			GlobalValues.playerActTimeTra.GetComponent<PlayerActTimeCtrl>().stopCoroutine();
			GlobalValues.playerActTimeTra.GetComponent<PlayerActTimeCtrl>().transTime(0);
		}
	}
}
