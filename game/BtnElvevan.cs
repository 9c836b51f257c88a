/*
 * Opens the Android work page URL from GlobalValues through Application.OpenURL.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class BtnElvevan : MonoBehaviour 
{
	private string url;
	
	public virtual void onBtn()
	{
		url = GlobalValues.WORK_PAGE_ANDROID;

		Application.OpenURL(url);

	}
}
