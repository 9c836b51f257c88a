/*
 * Shows an integer as a row of digit sprites on the Image children of groupObj, writing the ones
 * digit into child 0, the tens into child 1, and so on. Children left over after the last digit
 * are hidden or padded with zeros, depending on noNumberDisplayType. ExecuteInEditMode makes Awake
 * run in the editor too, so with isInit set the inputNumber appears without entering play mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
[ExecuteInEditMode]
public class NumbersCtrl : MonoBehaviour {
	public int inputNumber=0;
	public bool isInit=true;
	public GameObject groupObj;
	public int noNumberDisplayType=1;
	public Sprite[] numbers=new Sprite[10];
	
	public void Awake () {
		if(isInit)setNumber(inputNumber);
	}
	
	/// <summary>
	/// Example: 305 on five children puts numbers[5], numbers[0] and numbers[3] on children 0 to 2,
	/// and children 3 and 4 take the padding rule. Digits beyond childCount are not drawn, so 12345
	/// on three children shows 345.
	/// </summary>
	public void setNumber(int number){
		var numberString = number.ToString();
		var length = numberString.Length;
		var childCount = groupObj.transform.childCount;
		for (var i = 0;i<childCount ; i++) {
			if(i<length){
				var nowNumber = int.Parse(numberString[numberString.Length-1-i]+"");
				
				groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().sprite=numbers[nowNumber];
				groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().color=new Color(1,1,1,1);
			}else{
				// Type 1 makes spare children transparent. Type 2 swaps in the zero sprite but
				// keeps whatever colour the child had. Any other value leaves the child unchanged.
				if(noNumberDisplayType==1){
					groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().color=new Color(0,0,0,0);
				}else if(noNumberDisplayType==2){
					groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().sprite=numbers[0];
				}
			}
		}
	}
	
	/// <summary>
	/// Same digit layout, but tints both the digits and the type-2 zero padding with color.
	/// </summary>
	public void setNumber(int number,Color color){
		var numberString = number.ToString();
		var length = numberString.Length;
		var childCount = groupObj.transform.childCount;
		for (var i = 0;i<childCount ; i++) {
			if(i<length){
				var nowNumber = int.Parse(numberString[numberString.Length-1-i]+"");
				
				groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().sprite=numbers[nowNumber];
				groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().color=color;
			}else{
				if(noNumberDisplayType==1){
					groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().color=new Color(0,0,0,0);
				}else if(noNumberDisplayType==2){
					groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().sprite=numbers[0];
					groupObj.transform.GetChild(i).gameObject.GetComponent<Image>().color=color;
				}
			}
		}
	}
	
}
