/*
 * Publishes the inspector's type 1 monster objects to GlobalValues in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class MonsterType1Pool : MyMonoBehaviour 
{
	
	public GameObject[] MonsterType1ObjArr;
	
	public override void Awake () 
	{
		GlobalValues.MonsterType1ObjArr = MonsterType1ObjArr;
	}
}
