/*
 * Exists only in test mode, and its button hides the parent object.
 */
using UnityEngine;

[System.Serializable]
public class BtnSetOff : MonoBehaviour {
	public virtual void Awake(){
		if(!GlobalValues.isTest) Destroy(this.gameObject);
	}

	public virtual void onBtn(){
		transform.parent.gameObject.SetActive(false);
	}
}
