/*
 * Exists only in test mode, and its button deletes every PlayerPrefs key.
 */
using UnityEngine;

[System.Serializable]
public class BtnClearData : MonoBehaviour {
	public virtual void Awake(){
		if(!GlobalValues.isTest) Destroy(this.gameObject);
	}

	public virtual void onBtn(){
		PlayerPrefs.DeleteAll();
	}
}
