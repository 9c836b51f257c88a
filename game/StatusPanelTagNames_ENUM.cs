/*
 * Lists seven status panel entries by name, each for one value of the player.
 */
using UnityEngine;

[System.Serializable]
public enum StatusPanelTagNames_ENUM{
	text_statusPanel_playerName,
	/// <summary>
	/// Unlike the text entries, the level is named as an image number.
	/// </summary>
	imageNumber_statusPanel_playerLv,
	text_statusPanel_playerApNow,
	text_statusPanel_playerApMax,
	text_statusPanel_playerNeedExp,
	text_statusPanel_playerGameMoney,
	text_statusPanel_playerRealMoney
}
