/*
 * Adds press-and-hold handling to a button. init adds PointerDown and PointerUp entries to the
 * button's EventTrigger. A press starts a timed pressJudge coroutine. If the pointer is still down
 * when it ends, the hold action runs, but only when setLongPress(true) was called. The release
 * that follows then switches off the button's click listeners, so a hold does not also count as a
 * click. The next press turns them back on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class BtnLongPressMonoParent : MyMonoBehaviour {
	public LongPressValues long_press_values;
	protected UnityAction func;
	protected UnityAction onBtnFunc;
	protected GameObject btn_obj;
	bool is_long_pressed;
	bool is_pointer_up;
	bool is_set_long_press;

	public virtual void init(LongPressValues long_press_values, UnityAction func, UnityAction onBtnFunc){
		this.long_press_values = long_press_values;
		this.func = func;
		this.onBtnFunc = onBtnFunc;
		btn_obj = long_press_values.btn_obj;
		if(btn_obj == null){
			Debug.LogError("you must put a btn obj");
		}
		// A missing EventTrigger is added with an empty delegates list. Each call to init appends
		// one more pair of entries.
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
	/// Removing before adding keeps onBtnFunc registered only once, and the Inspector listeners are
	/// re-enabled for runtime. Restarting pressJudge discards the timer of any earlier press.
	/// </summary>
	public virtual void pointerDown(){
		btn_obj.GetComponent<Button>().onClick.RemoveListener(onBtnFunc);
		btn_obj.GetComponent<Button>().onClick.AddListener(onBtnFunc);
		is_pointer_up = false;
		int items = btn_obj.GetComponent<Button>().onClick.GetPersistentEventCount();
		for (int i = 0; i < items; i++){ 
			btn_obj.GetComponent<Button>().onClick.SetPersistentListenerState(i, UnityEventCallState.RuntimeOnly); 
		}
		StopCoroutine("pressJudge");
		StartCoroutine("pressJudge", GlobalValues.LONG_PRESSED_SECOND);
	}
	
	/// <summary>
	/// Runs before the button's click on the same release, so after a hold the click finds
	/// onBtnFunc removed and the persistent listeners Off. For example, with LONG_PRESSED_SECOND at
	/// 0.5 and a release at 0.3 seconds, is_long_pressed is still false and the click goes through.
	/// </summary>
	public virtual void pointerUp(){
		is_pointer_up = true;
		if(is_long_pressed){
			is_long_pressed = false;
			btn_obj.GetComponent<Button>().onClick.RemoveListener(onBtnFunc);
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
	/// If the pointer is still down, the press is marked long even when the hold action is
	/// disabled, so the release still suppresses the click.
	/// </summary>
	public virtual void afterPressJudge(float second, UnityAction long_press_func){
		StopCoroutine("pressJudge");
		if(is_pointer_up == false){
			is_long_pressed = true;
			if(is_set_long_press){
				long_press_func();
			}
		}
	}

	public virtual void setLongPress(bool toogle){
		is_set_long_press = toogle;
	}

}
