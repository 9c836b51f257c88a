using UnityEngine;

/// <summary>
/// What a ChangePanel list unit passes on to its listener.
/// </summary>
[System.Serializable]
public class ChangePanelCtrlValues{
	public string want_data;
	public GameObject panel_dis;
	public GameObject panel_act;
}
