/*
 * Applies the same press-and-hold handling as BtnLongPressMonoParent as a separate component. The
 * pressJudge coroutine runs on this component, and the MonoBehaviour passed to init is only
 * stored. Unlike the base class, this one never stops pressJudge after it fires, and it logs the
 * hold time before running the hold action.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.Collections;

[System.Serializable]
public class LongPressCtrl : MonoBehaviour {
	private LongPressValues values;
	private UnityAction func;
	private UnityAction onBtn;
	private GameObject btn_obj;
	bool is_long_pressed;
	bool is_pointer_up;
	bool is_set_long_press;
	private MonoBehaviour mono;

	public virtual void init(MonoBehaviour mono, LongPressValues values, UnityAction func, UnityAction onBtn){
		this.values = values;
		this.func = func;
		this.onBtn = onBtn;
		this.mono = mono;
		btn_obj = values.btn_obj;
		// Assumes values.btn_obj is set. Each call appends another PointerDown and PointerUp pair.
		EventTrigger eventTrigger = btn_obj.GetComponent<EventTrigger>();
		if(eventTrigger == null){
			btn_obj.gameObject.AddComponent<EventTrigger>();
			eventTrigger = btn_obj.GetComponent<EventTrigger>();
			eventTrigger.delegates = new System.Collections.Generic.List<EventTrigger.Entry>();
		}
		if(eventTrigger) {

			EventTrigger.Entry pointerDownEntry = new EventTrigger.Entry();
			pointerDownEntry.eventID = EventTriggerType.PointerDown;
			pointerDownEntry.callback.AddListener((data) => { pointerDown(); });
			eventTrigger.delegates.Add(pointerDownEntry);

			EventTrigger.Entry pointerUpEntry = new EventTrigger.Entry();
			pointerUpEntry.eventID = EventTriggerType.PointerUp;
			pointerUpEntry.callback.AddListener((data) => { pointerUp(); });
			eventTrigger.delegates.Add(pointerUpEntry);
		} else {
			Debug.LogError("You must add the EventTrigger");
		}
	}

	/// <summary>
	/// Re-adds onBtn exactly once and re-enables the Inspector listeners, which an earlier long
	/// press may have switched Off.
	/// </summary>
	public virtual void pointerDown(){
		btn_obj.GetComponent<Button>().onClick.RemoveListener(onBtn);
		btn_obj.GetComponent<Button>().onClick.AddListener(onBtn);
		is_pointer_up = false;
		int items = btn_obj.GetComponent<Button>().onClick.GetPersistentEventCount();
		for (int i = 0; i < items; i++){ 
			btn_obj.GetComponent<Button>().onClick.SetPersistentListenerState(i, UnityEventCallState.RuntimeOnly); 
		}
		// For example, a press at 0 seconds followed by a second press at 0.2 seconds restarts the
		// wait, so only the latest press can become long.
		StopCoroutine("pressJudge");
		StartCoroutine("pressJudge", GlobalValues.LONG_PRESSED_SECOND);
	}
	
	/// <summary>
	/// After a long press, clears the click listeners before the button's click fires on this
	/// release.
	/// </summary>
	public virtual void pointerUp(){
		is_pointer_up = true;
		if(is_long_pressed){
			is_long_pressed = false;
			btn_obj.GetComponent<Button>().onClick.RemoveListener(onBtn);
			// ボタンのOnClick()の数
			int items = btn_obj.GetComponent<Button>().onClick.GetPersistentEventCount();
			// ここですべて無効にする
			for (int i = 0; i < items; i++){ 
				btn_obj.GetComponent<Button>().onClick.SetPersistentListenerState(i, UnityEventCallState.Off); 
			}
		}
	}

	public virtual IEnumerator pressJudge(float second){
		yield return new WaitForSeconds(second);
		afterPressJudge(second,func);
	}
	
	/// <summary>
	/// A press held past the wait is marked long even when the hold action is disabled.
	/// </summary>
	public virtual void afterPressJudge(float second, UnityAction long_press_func){
		if(is_pointer_up == false){
			is_long_pressed = true;
			if(is_set_long_press){
				Debug.Log("press for " + second + " seconds");
				long_press_func();	
			}
		}
	}

	public virtual void setLongPress(bool toogle){
		is_set_long_press = toogle;
	}
}
