/*
 * Publishes the inspector's multi number objects to GlobalValues during Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class MultiNumberPool : MonoBehaviour 
{
	
	public GameObject[] multiNumberArr;
	
	public virtual void Awake () 
	{
		GlobalValues.multiNumberArr = multiNumberArr;
	}

}
