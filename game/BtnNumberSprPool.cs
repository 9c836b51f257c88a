/*
 * Publishes the inspector-assigned number button sprites to GlobalValues during Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class BtnNumberSprPool : MonoBehaviour 
{
	public Sprite[] BtnNumberSprArr;

	public virtual void Awake () 
	{
		GlobalValues.BtnNumberSprArr = BtnNumberSprArr;
	}

}
