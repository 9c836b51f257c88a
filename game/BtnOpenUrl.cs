using UnityEngine;
using System.Reflection;
using Boo.Lang.Runtime;

[System.Serializable]
public class BtnOpenUrl : MonoBehaviour {
	public string url;

	public virtual void Awake () {
		// 一部分に分割して，配列化する
		string[] check = url.Split("."[0]);
		if(check[0] == "GlobalValues"){
			FieldInfo varInfo = typeof(GlobalValues).GetField(check[1]);
			// The field is static, so the object passed to GetValue is ignored.
			url  = (string)RuntimeServices.Coerce(varInfo.GetValue(varInfo),typeof(string));
		}
	}

	public virtual void onBtn () {
		Application.OpenURL(url);
	}

	public virtual void Main () {
	}
}
