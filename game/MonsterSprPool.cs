/*
 * Copies the inspector's monster sprites into GlobalValues during Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class MonsterSprPool : MonoBehaviour 
{
	
	public Sprite[] monsterSprArr;
	
	public virtual void Awake () 
	{
		GlobalValues.monsterSprArr = monsterSprArr;
	}

}
