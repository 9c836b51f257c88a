/*
 * Declares three methods for implementers; two take a string array of updates.
 */
using UnityEngine;

public interface IDisplayDatas
{
	void getData(string[] update_arr);
	void setAllDatas();
	void updateNewDatas(string[] update_arr);
}
