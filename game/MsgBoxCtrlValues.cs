using UnityEngine;

/// <summary>
/// Which message box to open, and the LangDic keys of its title and message.
/// </summary>
[System.Serializable]
public class MsgBoxCtrlValues{
	public GameObject msg_box_obj;
	public string title_key;
	public string msg_key;
}
