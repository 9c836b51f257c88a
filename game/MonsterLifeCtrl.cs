/*
 * Shows the monster's name, hit points and a bar scaled against the level's full life; setLife
 * also stores the value in GlobalValues.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class MonsterLifeCtrl : MyMonoBehaviour {

	public GameObject nameText;
	public GameObject hpText;
	public GameObject slider;
	
	public override void Start()
	{
		setLife(GlobalValues.monsterLifeNow);
	}

	public virtual void setLife(int life)
	{
		GlobalValues.monsterLifeNow = life;
		
		nameText.GetComponent<Text>().text = GlobalValues.monsterName;
		hpText.GetComponent<Text>().text = "" + life;

		// 1.0f forces float division; for example, 30 of 120 gives 0.25.
		slider.GetComponent<Slider>().normalizedValue = 1.0f * life
			/ GlobalValues.MONSTER_LIFE_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow];
		
	}


}
