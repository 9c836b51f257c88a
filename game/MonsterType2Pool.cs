/*
 * Publishes the inspector's type 2 monster objects to GlobalValues in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class MonsterType2Pool : MyMonoBehaviour 
{
	
	public GameObject[] MonsterType2ObjArr;
	
	public override void Awake () 
	{
		GlobalValues.MonsterType2ObjArr = MonsterType2ObjArr;
	}
}
