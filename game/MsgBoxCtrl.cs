using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the box that values names, with the current language's texts in its "title" and "message"
/// children.
/// </summary>
[System.Serializable]
public class MsgBoxCtrl{
	public MsgBoxCtrl(MsgBoxCtrlValues values){
		Transform box_tran = values.msg_box_obj.transform;
		box_tran.Find("title").GetComponent<Text>().text = LangDic.getLang(values.title_key);
		box_tran.Find("message").GetComponent<Text>().text = LangDic.getLang(values.msg_key);
		values.msg_box_obj.SetActive(true);
	}
}
