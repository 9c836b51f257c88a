/*
 * Applies a hit from a number button. It plays the mode's attack feedback and scales the player's
 * attack by SAME_ATK_MULTI when the tapped number equals the multi number, or by ATK_MULTI when it
 * does not. It then subtracts the result from the monster's life. When life runs out, it kills or
 * removes the current monster, lowers the remaining count and refreshes the life and remaining
 * displays. Clearing the last monster unlocks and saves the next level for the mode, unless this
 * is the final level, then sets result to 1 and loads the result scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BtnNumberCtrlAttack : BtnNumberCtrlParent 
{
	public override void rightFunc()
	{
		Transform thisTra = null;
		Vector2 targetV = Vector2.zero;

		// In marksman mode the heart aims at the multi number's first child, offset 250 left and
		// 300 up, and the x is mirrored when the multi number is flipped. For example, a child at
		// (100, 50) with positive scale gives (-150, 350), and with negative scale gives (150,
		// 350).
		if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
		{
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX2,"shoot_target",false);

			thisTra = GlobalValues.multiNumberObj.transform.GetChild(0);
			Vector3 sV = thisTra.GetChild(0).GetComponent<RectTransform>().anchoredPosition;
			float hV = -250;
			float fV;
			if(thisTra.localScale.x > 0)
			{
				fV = sV.x + hV;
			}
			else
			{
				fV = -(sV.x + hV);
			}
			targetV = new Vector2(fV,sV.y + 300);

		}
		else if (GlobalValues.playModeNow == GlobalValues.MODE_KILLER)
		{
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX2,"shoot_laser",false);
			GlobalValues.digitAnime.SetTrigger("atk");
		}
		else if (GlobalValues.playModeNow == GlobalValues.MODE_EATER)
		{
			GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX2,"eat",false);

			// Random.Range with ints excludes its upper bound, so this picks eat1 or eat2.
			int randomN = UnityEngine.Random.Range(1,3);
			GlobalValues.catAnime.SetTrigger("eat" + randomN);

		}
		else if (GlobalValues.playModeNow == GlobalValues.MODE_MONSTER)
		{

		}

		// Marksman counts the hit in mvpArr only on a match, further down; mvpArr is indexed by
		// number minus one, so numbers 1 to 9 fill its nine slots.
		if(GlobalValues.playModeNow != GlobalValues.MODE_MARKSMAN)
		{
			GlobalValues.mvpArr[getNumber() - 1]++;
		}

		int addScore = GlobalValues.playerAtkNow;//要加的分数

		// A match with the multi number uses SAME_ATK_MULTI; for example, attack 10 with
		// multiplier 1.5 adds 15, and the int cast truncates any fraction.
		if(getNumber() == GlobalValues.multiNumber)
		{
			GlobalValues.isMulti = true;
			addScore = (int)(addScore * GlobalValues.SAME_ATK_MULTI[GlobalValues.playModeNow][GlobalValues.playLVNow]);

			GlobalValues.multiRightTime ++;
			// Each time the counter reaches MULTI_RIGHT_TIME_MAX it resets. Other modes then get a
			// new multi number, while marksman moves the heart onto the target, plays boom and
			// refills the game timer.
			if(GlobalValues.multiRightTime == GlobalValues.MULTI_RIGHT_TIME_MAX[GlobalValues.playModeNow][GlobalValues.playLVNow])
			{
				GlobalValues.multiRightTime = 0;
				if(GlobalValues.playModeNow != GlobalValues.MODE_MARKSMAN)
				{
					GlobalFuncs.CreateMultiNumber();
				}
				else
				{
					LeanTween.move(GlobalValues.heartTra.GetComponent<RectTransform>(),targetV,0.1f).setEase(LeanTweenType.easeInOutQuad);

					thisTra.GetComponent<MultiNumberCtrl>().boomObj.GetComponent<Animator>().SetTrigger("boom");

					GlobalValues.gameTimeSlider.GetComponent<GameTimeSlider>().setTime(GlobalValues.TIME_MAX_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow]);

				}

			}

			if(GlobalValues.playModeNow == GlobalValues.MODE_MONSTER)
			{
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX2,"atkmonster2" ,false);
				GlobalValues.monsterObj.transform.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("atk2");
			}
			else if (GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
			{
				GlobalValues.mvpArr[getNumber() - 1]++;
			}
		}
		else
		{
			addScore = (int)(addScore * GlobalValues.ATK_MULTI[GlobalValues.playModeNow][GlobalValues.playLVNow]);
			if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
			{
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX2,"shoot_miss",false);

				// On a miss the heart's x is pulled 50 units toward zero from the target.
				float hV = 50;
				if(targetV.x > 0)
				{
					targetV = new Vector2(targetV.x - hV,targetV.y);
				}
				else
				{
					targetV = new Vector2(targetV.x + hV,targetV.y);
				}

				LeanTween.move(GlobalValues.heartTra.GetComponent<RectTransform>(),targetV,0.1f).setEase(LeanTweenType.easeInOutQuad);
				GlobalValues.heartTra.GetChild(0).GetComponent<Animator>().SetTrigger("miss");
			}
			else if(GlobalValues.playModeNow == GlobalValues.MODE_MONSTER)
			{
				GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().playAudio(GlobalValues.AUDIO_SND_INDEX2,"atkmonster" ,false);
				GlobalValues.monsterObj.transform.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("atk1");
			}

		}

		GlobalValues.monsterLifeNow -= addScore;
		// Overkill is clamped to 0 before the life displays read it.
		if(GlobalValues.monsterLifeNow <= 0)
		{
			GlobalValues.monsterLifeNow = 0;

			if(GlobalValues.playModeNow == GlobalValues.MODE_KILLER)
			{
				Transform monsterTra = GlobalValues.monsterObj.transform.GetChild(0);
				monsterTra.GetChild(0).GetComponent<Animator>().SetTrigger("die");
				monsterTra.GetComponent<ZombieMove>().die();

				GlobalFuncs.createMonster();

				GlobalValues.gameTimeSlider.GetComponent<GameTimeSlider>().setTime(GlobalValues.TIME_MAX_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow]);
			}
			else if(GlobalValues.playModeNow == GlobalValues.MODE_EATER)
			{
				// In eater mode the monster removed is the last child of the animation parent.
				Transform monsterTra = GlobalValues.monsterObj.GetComponent<MonsterTraScript>().monsterAnimeParent.transform;
				int count = monsterTra.childCount;
				GameObject thisObject = monsterTra.GetChild(count-1).gameObject; 

				Destroy(thisObject); 

			}
			
			// Marksman counts a kill only while isMulti is set, which the match branch above does;
			// the count is floored at 0.
			if(GlobalValues.playModeNow != GlobalValues.MODE_MARKSMAN)
			{
				GlobalValues.monsterLeftNow--;
			}
			else if(GlobalValues.isMulti)
			{
				GlobalValues.monsterLeftNow--;

			}
			if(GlobalValues.monsterLeftNow < 0)
			{
				GlobalValues.monsterLeftNow = 0;
			}


		}

		if(GlobalValues.playModeNow == GlobalValues.MODE_MONSTER)
		{
			GlobalValues.monsterLifeObj.GetComponent<MonsterLifeCtrl>().setLife(GlobalValues.monsterLifeNow);
		}
		else if (GlobalValues.playModeNow == GlobalValues.MODE_KILLER)
		{
			// Killer mode shows life as child icons, and the icon at the new life index is
			// darkened; for example, life dropping to 3 darkens child 3. At 0 this is skipped
			// because the monster was already replaced above.
			if((GlobalValues.monsterLifeNow < GlobalValues.MONSTER_LIFE_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow]) && (GlobalValues.monsterLifeNow > 0))
			{
				GlobalValues.monsterLifeObj.transform.GetChild(GlobalValues.monsterLifeNow).GetComponent<Image>().color = GlobalValues.DARK_COLOR;
				GlobalValues.monsterObj.transform.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("hurt");
			}
		}

		if(GlobalValues.playModeNow == GlobalValues.MODE_KILLER
		   || GlobalValues.playModeNow == GlobalValues.MODE_EATER 
		   || GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
		{
			GlobalFuncs.DisplayLeftMonster();
		}

		if(GlobalValues.monsterLeftNow <= 0)
		{
			// The last level unlocks nothing but still ends as a win. Each mode's unlock array is
			// saved under its own key through PlayerPrefsX.
			if(GlobalValues.playLVNow != GlobalValues.LV_NUM - 1)
			{
				//enter next level
				int nextLV = GlobalValues.playLVNow + 1;
				
				if(GlobalValues.playModeNow == GlobalValues.MODE_MONSTER)
				{
					GlobalValues.playerLV0[nextLV] = true;

					PlayerPrefsX.SetBoolArray("playerLV0",GlobalValues.playerLV0);
				}
				else if(GlobalValues.playModeNow == GlobalValues.MODE_KILLER)
				{
					GlobalValues.playerLV1[nextLV] = true;
					
					PlayerPrefsX.SetBoolArray("playerLV1",GlobalValues.playerLV1);
				}
				else if(GlobalValues.playModeNow == GlobalValues.MODE_EATER)
				{
					GlobalValues.playerLV2[nextLV] = true;
					
					PlayerPrefsX.SetBoolArray("playerLV2",GlobalValues.playerLV2);
				}
				else if(GlobalValues.playModeNow == GlobalValues.MODE_MARKSMAN)
				{
					GlobalValues.playerLV3[nextLV] = true;
					
					PlayerPrefsX.SetBoolArray("playerLV3",GlobalValues.playerLV3);
				}
				PlayerPrefs.Save();

			}
			
			GlobalValues.result = 1;
			Application.LoadLevel("result");	
		}

	}

}
