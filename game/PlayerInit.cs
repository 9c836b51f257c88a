/// <summary>
/// Starts a scene by publishing its UI references into GlobalValues and loading saved progress from
/// PlayerPrefs. Any key not yet saved gets a default value, which is written back at once. Awake
/// also sums the stored per-level scores into totalScore. Start shows that sum in scoreText and
/// copies it to GlobalValues.highScore, so it relies on Awake having run first, which Unity
/// guarantees for the same object.
/// </summary>
[System.Serializable]
public class PlayerInit : MyMonoBehaviour
{
	public UnityEngine.Transform menuChooseImgTra;
	public UnityEngine.Transform menuChooseTextTra;
	public UnityEngine.Transform menuChooseBtnLeftTra;
	public UnityEngine.Transform menuChooseBtnRightTra;
	public UnityEngine.Transform menuChooseBtnLVGroupTra;
	public UnityEngine.Transform playerActTimeTra;
	public UnityEngine.Transform actValueTextTra;
	public UnityEngine.Transform actTimeTextTra;

	public UnityEngine.GameObject adObj;
	public UnityEngine.GameObject loadingPanel;

	public UnityEngine.GameObject scoreText;

	/// <summary>
	/// This is the sum of every playerSec entry. It starts at 0 and is only ever added to.
	/// </summary>
	private int totalScore;

	public virtual void Awake()
	{
		//---設定最新版的網址---
		GlobalValues.productUrl = GlobalValues.SHARE_URL_ANDROID;
		
		//---記錄平常進遊戲的次數---
		GlobalValues.changeTime++;
		
		//---锁定帧数---
		UnityEngine.Application.targetFrameRate = 60;
		
		//---layout都放着這裡管理---
		GlobalValues.menuChooseImgTra = menuChooseImgTra;
		GlobalValues.menuChooseTextTra = menuChooseTextTra;
		GlobalValues.menuChooseBtnLeftTra = menuChooseBtnLeftTra;
		GlobalValues.menuChooseBtnRightTra = menuChooseBtnRightTra;
		GlobalValues.menuChooseBtnLVGroupTra = menuChooseBtnLVGroupTra;
		GlobalValues.scoreText = scoreText;
		// playerActTimeTra is replaced only when the static is empty or its object has been
		// destroyed, because UnityEngine.Object compares equal to null in both cases. A later
		// PlayerInit therefore keeps the first live reference.
		if (GlobalValues.playerActTimeTra == null)
			GlobalValues.playerActTimeTra = playerActTimeTra;
		GlobalValues.actValueTextTra = actValueTextTra;
		GlobalValues.actTimeTextTra = actTimeTextTra;
		
		//---Ad---
		GlobalValues.adObj = adObj;
		
		GlobalValues.loadingPanel = loadingPanel;
		
		if (UnityEngine.PlayerPrefs.HasKey("lastAddActTime")) {
			// The time is saved as the string form of DateTime.ToBinary and read back with
			// Convert.ToInt64, which throws on a string that is not a number. With no saved key,
			// the clock starts now and that time is saved.
			GlobalValues.lastAddActTime = System.DateTime.FromBinary(System.Convert.ToInt64(UnityEngine.PlayerPrefs.GetString("lastAddActTime")));
		}
		else {
			GlobalValues.lastAddActTime = System.DateTime.Now;
			UnityEngine.PlayerPrefs.SetString("lastAddActTime", GlobalValues.lastAddActTime.ToBinary().ToString());
		}

		if (UnityEngine.PlayerPrefs.HasKey("playerActValue")) {
			// With no saved value, the full PLAYER_ACT_TIME_MAX is passed to SetplayerActValue;
			// that branch does not assign GlobalValues.playerActValue itself.
			GlobalValues.playerActValue = UnityEngine.PlayerPrefs.GetInt("playerActValue");
			GlobalFuncs.SetplayerActValue(GlobalValues.playerActValue);
		}
		else {
			GlobalFuncs.SetplayerActValue(GlobalValues.PLAYER_ACT_TIME_MAX);
		}
		
		//save mode
		if (UnityEngine.PlayerPrefs.HasKey("playModeNow")) {
			GlobalValues.playModeNow = UnityEngine.PlayerPrefs.GetInt("playModeNow");
		}
		else {
			GlobalValues.playModeNow = 0;
			// A first run saves mode 0, so the key exists next time.
			UnityEngine.PlayerPrefs.SetInt("playModeNow", GlobalValues.playModeNow);
		}
		
		// An out-of-range saved mode becomes the nearest valid one: -2 becomes 0, and MODE_NUM + 3
		// becomes MODE_NUM - 1.
		if (GlobalValues.playModeNow < 0) {
			GlobalValues.playModeNow = 0;
		}
		else if (GlobalValues.playModeNow >= GlobalValues.MODE_NUM) {
			GlobalValues.playModeNow = GlobalValues.MODE_NUM - 1;
		}
		
		//for new game
		if (UnityEngine.PlayerPrefs.HasKey("playerLV0")) {
			// There is one level-unlock array per key, playerLV0 to playerLV3, and on a new save
			// only the first of its three flags is true.
			GlobalValues.playerLV0 = PlayerPrefsX.GetBoolArray("playerLV0");
		}
		else {
			GlobalValues.playerLV0 = new bool[] { true, false, false };
			PlayerPrefsX.SetBoolArray("playerLV0", GlobalValues.playerLV0);
		}
		if (UnityEngine.PlayerPrefs.HasKey("playerLV1")) {
			GlobalValues.playerLV1 = PlayerPrefsX.GetBoolArray("playerLV1");
		}
		else {
			GlobalValues.playerLV1 = new bool[] { true, false, false };
			PlayerPrefsX.SetBoolArray("playerLV1", GlobalValues.playerLV1);
		}
		if (UnityEngine.PlayerPrefs.HasKey("playerLV2")) {
			GlobalValues.playerLV2 = PlayerPrefsX.GetBoolArray("playerLV2");
		}
		else {
			GlobalValues.playerLV2 = new bool[] { true, false, false };
			PlayerPrefsX.SetBoolArray("playerLV2", GlobalValues.playerLV2);
		}
		if (UnityEngine.PlayerPrefs.HasKey("playerLV3")) {
			GlobalValues.playerLV3 = PlayerPrefsX.GetBoolArray("playerLV3");
		}
		else {
			GlobalValues.playerLV3 = new bool[] { true, false, false };
			PlayerPrefsX.SetBoolArray("playerLV3", GlobalValues.playerLV3);
		}
		
		if (UnityEngine.PlayerPrefs.HasKey("playerSec0")) {
			// Each score array holds three entries, which start at INIT_SCORE and are saved
			// immediately.
			GlobalValues.playerSec0 = PlayerPrefsX.GetIntArray("playerSec0");
		}
		else {
			GlobalValues.playerSec0 = new int[] { GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE };
			PlayerPrefsX.SetIntArray("playerSec0", GlobalValues.playerSec0);
		}
		if (UnityEngine.PlayerPrefs.HasKey("playerSec1")) {
			GlobalValues.playerSec1 = PlayerPrefsX.GetIntArray("playerSec1");
		}
		else {
			GlobalValues.playerSec1 = new int[] { GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE };
			PlayerPrefsX.SetIntArray("playerSec1", GlobalValues.playerSec1);
		}
		if (UnityEngine.PlayerPrefs.HasKey("playerSec2")) {
			GlobalValues.playerSec2 = PlayerPrefsX.GetIntArray("playerSec2");
		}
		else {
			GlobalValues.playerSec2 = new int[] { GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE };
			PlayerPrefsX.SetIntArray("playerSec2", GlobalValues.playerSec2);
		}
		if (UnityEngine.PlayerPrefs.HasKey("playerSec3")) {
			GlobalValues.playerSec3 = PlayerPrefsX.GetIntArray("playerSec3");
		}
		else {
			GlobalValues.playerSec3 = new int[] { GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE, GlobalValues.INIT_SCORE };
			PlayerPrefsX.SetIntArray("playerSec3", GlobalValues.playerSec3);
		}
		
		// These two tables are allocated fresh and left zeroed here; the loaded values stay in the
		// separate per-mode arrays.
		GlobalValues.playerLV = new float[GlobalValues.MODE_NUM, GlobalValues.LV_NUM];
		GlobalValues.playerSec = new float[GlobalValues.MODE_NUM, GlobalValues.LV_NUM];
		
		// Writes the defaults set above to disk now, rather than only when the app quits.
		UnityEngine.PlayerPrefs.Save();
		
		// On a new save each array holds three INIT_SCORE entries, so the total is 12 *
		// INIT_SCORE.
		TotalScore(GlobalValues.playerSec0);
		TotalScore(GlobalValues.playerSec1);
		TotalScore(GlobalValues.playerSec2);
		TotalScore(GlobalValues.playerSec3);
	}

	virtual public void Start()
	{
		// For example, a sum of 95 is shown as "Total 95s".
		GlobalValues.scoreText.GetComponent<UnityEngine.UI.Text>().text = "Total " + totalScore + "s";
		
		GlobalValues.highScore = totalScore;
	}

	virtual public void TotalScore(int[] arr)
	{
		// Adds to the field instead of returning a value, so passing the same array twice counts
		// it twice.
		for (int i = 0; i < arr.Length; i++) {
			totalScore += arr[i];
		}
	}
}
