/*
 * Sorts data rows held as Hashtables by an integer key. CustomSort parses each row's value as an
 * int. sort also copies the value into a display text. attrSort turns the ascending list so it
 * starts at a given value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class CustomSort : IComparer
{
	private string sort_key;
	private bool is_increase;
	public CustomSort(string sort_key, bool is_increase){
		this.sort_key = sort_key;
		this.is_increase = is_increase;
	}
	public virtual int Compare(System.Object x, System.Object y){
		Hashtable x_ht = x as Hashtable;
		Hashtable y_ht = y as Hashtable;
		int result;
		
		// The value's string form is parsed, so ints and numeric strings both work; a missing key
		// gives "" and Parse throws.
		int x_value = int.Parse (x_ht [sort_key] + "");
		int y_value = int.Parse (y_ht [sort_key] + "");

		if(is_increase == true){
			result = x_value.CompareTo (y_value);
		}else{
			result = y_value.CompareTo (x_value);
		}
		return result;
	}
}

public class MyDatasSort{
	public virtual void sort(List<Hashtable> list, string sort_key, bool is_increase){
		CustomSort custom_sort = new CustomSort (sort_key, is_increase);
		list.Sort (custom_sort.Compare);
		if (sort_key != "data_monsterAttribute" && sort_key != "data_characterAttribute") {
			for (int i = 0; i < list.Count; i++) {
				// The "text_" prefix makes assignUnitUnitValues show this on the unit's child
				// Text.
				list [i] ["text_sub_displayText"] = list [i] [sort_key] + "";
			}
		}
	}

	/// <summary>
	/// Example: values [1,2,3,4] with attr_index 3 give [3,4,1,2]; with no match the order stays
	/// ascending.
	/// </summary>
	public virtual void attrSort(List<Hashtable> list, string sort_key, int attr_index){
		sort (list, sort_key, true);
		if (attr_index != 0) {
			int i;
			int max_count;
			int birth_index = 0;
			max_count = list.Count;
			for (i = 0; i < max_count; i++) {
				if(int.Parse (list [i] [sort_key] + "") == attr_index){
					birth_index = i;
					break;
				}
			}
			List<Hashtable> a_list = list.GetRange (birth_index, max_count - birth_index);
			List<Hashtable> b_list = list.GetRange (0, birth_index);
			list.Clear ();
			list.AddRange (a_list);
			list.AddRange (b_list);
			a_list.Clear ();
			b_list.Clear ();
		}
	}
}
