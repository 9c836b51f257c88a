/// <summary>
/// Fades a white full-screen panel from opaque to clear when the scene starts. When the fade ends,
/// it enables the start and store buttons, starts the scene's background music and hides the panel.
/// Awake resolves musicName through GlobalFuncs.FindGlobalValues and shows the panel. Start runs a
/// LeanTween value tween from 1 to 0 over speed seconds that drives setFadeAlpha, and
/// onFadeComplete runs when the tween ends.
/// </summary>
[System.Serializable]
public class SceneFadeIn : UnityEngine.MonoBehaviour
{
	//Animation
	public int animeType;
	public float speed;
	
	public UnityEngine.GameObject startBtn;
	public UnityEngine.GameObject storeBtn;
	
	public bool isMain;
	public UnityEngine.GameObject fadePanel;//一開始遮罩
	
	public string musicName;

	private UnityEngine.UI.Image fadeImage;
	private bool isChangePitch;

	/// <summary>
	/// These constructor defaults are replaced by any values serialized in the inspector.
	/// </summary>
	public SceneFadeIn()
	{
		//LeanTween
		animeType = (int)LeanTweenType.easeInOutQuad;
		speed = 1.0f;
	}

	public virtual void Awake()
	{
		//audio
		musicName = GlobalFuncs.FindGlobalValues(musicName);
		// Only audioBGMGame gets the faster 1.3 pitch. Every other track resets the pitch to 1,
		// because the shared BGM channel otherwise keeps its last pitch.
		if (musicName == "audioBGMGame") {
			isChangePitch = true;
		}
		else {
			isChangePitch = false;
		}
		//scene initial
		fadePanel.SetActive(true);
	}
	
	public virtual void Start()
	{
		//LeanTween
		fadeImage = fadePanel.GetComponent<UnityEngine.UI.Image>();
		
		LeanTween.value(gameObject, setFadeAlpha, 1.0f, 0f, speed).setEase((LeanTweenType)animeType).setOnComplete(onFadeComplete);
	}
	
	public virtual void setFadeAlpha(float val)
	{
		// Only the alpha changes; the colour is forced to white, which replaces any tint the image
		// had.
		fadeImage.color = new UnityEngine.Color(1f, 1f, 1f, val);
	}
	
	public virtual void onFadeComplete()
	{
		//Buttons on
		if (startBtn != null) {
			startBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if (storeBtn != null) {
			storeBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		
		//audio
		if (musicName != string.Empty) {
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_BGM_INDEX, musicName, true);
			
			if (isChangePitch) {
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setPitch(GlobalValues.AUDIO_BGM_INDEX, 1.3f);
			}
			else {
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().setPitch(GlobalValues.AUDIO_BGM_INDEX, 1f);
			}
		}
		
		//off fade
		fadePanel.SetActive(false);
		
		LeanTween.cancel (gameObject);
	}
}
