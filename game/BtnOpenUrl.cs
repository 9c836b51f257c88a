/*
 * Opens url when the button is pressed; Awake first swaps a url written as GlobalValues.Name for
 * that static string field's value.
 */
using UnityEngine;
using System.Reflection;

[System.Serializable]
public class BtnOpenUrl : MonoBehaviour {
	public string url;

	public virtual void Awake () {
		// 一部分に分割して，配列化する
		string[] check = url.Split('.');
		// Any other url, such as an ordinary web address, is kept exactly as written.
		if(check[0] == "GlobalValues"){
			FieldInfo varInfo = typeof(GlobalValues).GetField(check[1]);
			url  = (string)varInfo.GetValue(null);
		}
	}

	public virtual void onBtn () {
		Application.OpenURL(url);
	}
}
