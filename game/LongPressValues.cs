/*
 * Holds the button object that long-press init attaches its pointer handlers to.
 */
using UnityEngine;

[System.Serializable]
public class LongPressValues{
	public GameObject btn_obj;
}
