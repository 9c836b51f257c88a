/*
 * Lists two main menu panel entries, both named as button images.
 */
using UnityEngine;

[System.Serializable]
public enum MainMenuPanelTagNames_ENUM{
	image_mainMenuPanel_btnEvent1,
	image_mainMenuPanel_btnGacha1
}
