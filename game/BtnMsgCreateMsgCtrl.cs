/*
 * A button whose click builds a MsgBoxCtrl from stored MsgBoxCtrlValues; it turns off the hold
 * action.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class BtnMsgCreateMsgCtrl : BtnCtrlParent {
	private MsgBoxCtrlValues msg_values;

	public override void onBtn(){
		MsgBoxCtrl msgCtrl = new MsgBoxCtrl(msg_values);
	}

	public override void addListener (Array arr) {
		base.addListener(arr);
		// arr must hold a MsgBoxCtrlValues at index 3, or the cast throws.
		msg_values = (MsgBoxCtrlValues)arr[3];
	}

	public override void sendSetLongPress(){
		setLongPress(false);
	}
}
