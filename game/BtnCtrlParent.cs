/*
 * Base for buttons wired through addListener. A click always runs onBtn, and the inherited
 * press-and-hold logic can also be attached with longPressFunc as the hold action. Subclasses
 * override onBtn, longPressFunc and sendSetLongPress.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public class BtnCtrlParent : BtnLongPressMonoParent{
	protected bool is_add_long_press_func;

	public virtual void onBtn () {
	}

	/// <summary>
	/// Call setAddLongPressFunc first, because the flag is read here. Subclasses take their own
	/// data out of arr.
	/// </summary>
	public virtual void addListener (Array arr) {
		GetComponent<Button>().onClick.AddListener(onBtn);
		if(is_add_long_press_func){
			LongPressValues lp_values = new LongPressValues();
			lp_values.btn_obj = this.gameObject;
			init(lp_values, longPressFunc, onBtn);
		}
	}

	public virtual void setAddLongPressFunc(bool is_add){
		is_add_long_press_func = is_add;
	}

	public virtual void sendSetLongPress(){
		setLongPress(true);
	}

	public virtual void longPressFunc(){
		
	}
}
