/*
 * Hands the inspector's menu sprites to GlobalValues in Awake, one per play mode.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class MenuImgSprPool : MyMonoBehaviour 
{
	public Sprite[] MenuImgSprArr;

	public override void Awake () 
	{
		GlobalValues.MenuImgSprArr = MenuImgSprArr;
	}	
}
