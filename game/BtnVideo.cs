/*
 * Spawns a copy of the shared ad object when pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


[Serializable]
public class BtnVideo : MonoBehaviour 
{
	public virtual void onBtn()
	{

		Instantiate(GlobalValues.adObj);

	}
}
