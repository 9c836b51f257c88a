/// <summary>
/// A number tile matched in pairs. The first pressed tile's number and sibling index are stored in
/// GlobalValues. Pressing a second tile with the same number locks both and plays "right"; a
/// different number plays "wrong". Pressing the first tile again cancels the pick. Subclasses react
/// through rightFunc, wrongFunc and cancelFunc, which are empty here.
/// </summary>
[System.Serializable]
public class BtnNumberCtrlParent : MyMonoBehaviour
{
	public UnityEngine.GameObject imageNumberObj;
	private int number = 1;

	private bool isPressed;
	private bool nowCanTouch = true;

	private UnityEngine.Animator anime;

	public UnityEngine.Transform listBtnTra;
	/// <summary>
	/// This is the tile's own sibling index. It is copied to GlobalValues.thisI on a match, so
	/// AllSetNormal skips this tile.
	/// </summary>
	private int thisI;

	public virtual void Awake()
	{
		anime = CachedGameObject().GetComponent<UnityEngine.Animator>();
		
		setNumberRandom();

		thisI = CachedTransform().GetSiblingIndex();
	}

	virtual public void Start()
	{
	}
	
	public virtual void setNumberRandom()
	{
		// Random.Range with int arguments excludes the maximum, so this gives 1 to 9.
		number = UnityEngine.Random.Range(1, 10);
		setNumber(number);
	}
	public virtual int getNumber()
	{
		return number;
	}

	public virtual void setTouch(bool setT)
	{
		nowCanTouch = setT;
	}
	
	public virtual void setTouch2(int setT)
	{
		// Int form of setTouch: any positive value enables touch, and zero or a negative value
		// disables it.
		if (setT > 0)nowCanTouch = true;
		else nowCanTouch = false;
	}

	public virtual void showChange()
	{
		imageNumberObj.GetComponent<UnityEngine.UI.Image>().sprite = GlobalValues.BtnNumberSprArr[number - 1];
	}
	
	public virtual void setNumber(int setN)
	{
		// Clamped to 1..9 because BtnNumberSprArr is indexed by number - 1: 0 becomes 1 and shows
		// sprite 0, and 12 becomes 9 and shows sprite 8.
		if (setN < 1) {
			number = 1;
		}
		else if (setN > 9) {
			number = 9;
		}
		else {
			number = setN;
		}
		
		imageNumberObj.GetComponent<UnityEngine.UI.Image>().sprite = GlobalValues.BtnNumberSprArr[number - 1];
	}

	public virtual void setAnime(string animeStr)
	{
		anime.SetTrigger(animeStr);
	}

	public virtual void setPress(bool setP)
	{
		isPressed = setP;
	}
	
	virtual public void onBtn()
	{
		if (GlobalValues.isCanBtnNumber == true && nowCanTouch == true) {
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX, GlobalValues.AUDIO_SND_CLICK, false);
			
			if (isPressed) {
				setPress(false);
			} else {
				setPress(true);
			}

			if (isPressed) {
				if (GlobalValues.firstBtnNumber == -1) {
					GlobalValues.BtnAnimeForOnce = false;
					anime.SetTrigger("press");
					
					GlobalValues.firstBtnNumber = getNumber();
					// The index comes from listBtnTra, not from this tile's transform. It is read
					// back later as a child index of GlobalValues.BtnNumberListTra.
					GlobalValues.firstBtnIndex = listBtnTra.GetSiblingIndex();
				}
				else {
					UnityEngine.Transform nowBtnObj = null;

					// On a match, the first tile is fetched by its stored index and both tiles are
					// made untouchable and unpressed. The pending pick is cleared, so the next
					// press starts a new pair.
					if (getNumber() == GlobalValues.firstBtnNumber) {
						nowBtnObj = GlobalValues.BtnNumberListTra.GetChild(GlobalValues.firstBtnIndex);
						GlobalValues.firstBtnNumber = -1;
						GlobalValues.firstBtnIndex = -1;
						setTouch(false);
						(nowBtnObj.GetComponent(this.GetType()) as BtnNumberCtrlParent).setTouch(false);
						anime.SetTrigger("right");
						(nowBtnObj.GetComponent(this.GetType()) as BtnNumberCtrlParent).setAnime("right");
						
						setPress(false);
						(nowBtnObj.GetComponent(this.GetType()) as BtnNumberCtrlParent).setPress(false);

						GlobalValues.thisI = thisI;
						rightFunc();
						
					}
					else {
						// On a mismatch only this tile resets, and the first pick stays pending in
						// GlobalValues.
						setPress(false);
						anime.SetTrigger("wrong");

						wrongFunc();
					}
				}
			}
			else {
				// Only the pending first tile can reach this branch; here only firstBtnNumber is
				// cleared.
				anime.SetTrigger("normal");
				GlobalValues.firstBtnNumber = -1;
				
				cancelFunc();
			}
		}
	} // onBtn

	virtual public void CreateMultiNumber()
	{
		// onBtn clears BtnAnimeForOnce on each first pick, so this body runs at most once per
		// pick. GlobalFuncs.CreateMultiNumber runs only in MODE_MARKSMAN while isMulti is set, and
		// isMulti is cleared first.
		if (GlobalValues.BtnAnimeForOnce == false) {
			if (GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN && GlobalValues.isMulti == true) {
				GlobalValues.isMulti = false;
				
				GlobalFuncs.CreateMultiNumber();
			}
			
			GlobalValues.BtnAnimeForOnce = true;
		}
	} // CreateMultiNumber

	virtual public void cancelFunc()
	{
	} // cancelFunc
	
	virtual public void rightFunc()
	{
	} // rightFunc

	virtual public void wrongFunc()
	{
	} // wrongFunc
}
