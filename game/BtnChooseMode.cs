/*
 * Left and right arrows cycle the current play mode, wrapping at both ends, save it to preferences
 * and redraw the mode menu. Each button takes its direction from its object name in Awake, and
 * only the left one draws the menu at start, so the menu is drawn once. The redraw shows the
 * mode's picture and text, then picks that mode's unlock and best-time arrays. For each level slot
 * it enables the play button, tints the icon and shows the saved seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class BtnChooseMode : MyMonoBehaviour 
{
	
	public GameObject otherBtnObj;
	
	private int kind;
	
	private Button btn;
	private Button otherBtn;
	
	public override void Awake()
	{
		btn = CachedGameObject().GetComponent<Button>();
		otherBtn = otherBtnObj.GetComponent<Button>();
		
		// Any object name other than BtnLeft makes the button step forward.
		if(CachedTransform().name == "BtnLeft")
		{
			kind = 0;
		}
		else
		{
			kind = 1;
		}

		if(kind == 0)
		{
			init();
		}

	}
	
	public override void onBtn()
	{
		if(kind == 0)
		{
			GlobalValues.playModeNow --;
			
			// Stepping below 0 wraps to the last mode; for example, with MODE_NUM 4, mode 0 goes
			// to 3.
			if(GlobalValues.playModeNow < 0)
			{
				GlobalValues.playModeNow = GlobalValues.MODE_NUM - 1;
			}
			else
			{
				btn.interactable = true;
				otherBtn.interactable = true;
			}
			
		}
		else
		{
			GlobalValues.playModeNow ++;
			
			if(GlobalValues.playModeNow > GlobalValues.MODE_NUM - 1)
			{
				GlobalValues.playModeNow = 0;
			}
			else
			{
				btn.interactable = true;
				otherBtn.interactable = true;
			}
		}

		//save
		PlayerPrefs.SetInt("playModeNow",GlobalValues.playModeNow);
		
		init();
		
	}
	
	public virtual void init()
	{
		GlobalValues.menuChooseImgTra.GetComponent<Image>().sprite = GlobalValues.MenuImgSprArr[GlobalValues.playModeNow];
		GlobalValues.menuChooseTextTra.GetComponent<Text>().text = GlobalValues.MenuTextArr[GlobalValues.playModeNow];
		
		bool[] lvArr = null;
		int[] playerSecArr = null;
		
		// Modes 0 to 3 each have their own unlock and best-time arrays.
		switch(GlobalValues.playModeNow)
		{
		case 0:
			lvArr = GlobalValues.playerLV0;
			playerSecArr = GlobalValues.playerSec0;
			break;
		case 1:
			lvArr = GlobalValues.playerLV1;
			playerSecArr = GlobalValues.playerSec1;
			break;
		case 2:
			lvArr = GlobalValues.playerLV2;
			playerSecArr = GlobalValues.playerSec2;
			break;
		case 3:
			lvArr = GlobalValues.playerLV3;
			playerSecArr = GlobalValues.playerSec3;
			break;
			
		}
		
		Transform thisTra = null;
		
		for(int i = 0; i < GlobalValues.LV_NUM; i++)
		{
			// Child order in each level slot: 0 is the tinted image, 1 the time text and 2 the
			// play button.
			thisTra = GlobalValues.menuChooseBtnLVGroupTra.GetChild(i);
			if(lvArr[i])
			{
				thisTra.GetChild(2).GetComponent<Button>().interactable = true;
			}
			else
			{
				thisTra.GetChild(2).GetComponent<Button>().interactable = false;
			}
			
			if(playerSecArr[i] < GlobalValues.INIT_SCORE)
			{
				thisTra.GetChild(0).GetComponent<Image>().color = GlobalValues.WHITE_COLOR;
			}
			else
			{
				thisTra.GetChild(0).GetComponent<Image>().color = GlobalValues.DARK_COLOR;
			}
			
			thisTra.GetChild(1).GetComponent<Text>().text = "" + playerSecArr[i] + " s";
		}
	}


}
