/*
 * Builds a scrolling list or grid of UI units from rows of data kept in the inherited pool. Awake
 * measures the unit prefab and the group object and works out the step between units. setAllDatas
 * calls createUnitList, which reads the List<Hashtable> stored under server_datas_pool_key and
 * adds button scripts to the prefab. It then creates only the units still missing (createUnits
 * places them in a line, a grid or grid pages), fills each unit from its row with
 * assignUnitUnitValues, and strips the scripts again. Last, it sizes the group and turns scrolling
 * on only for axes that overflow. Awake must run first, and the pool must hold the key before a
 * rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class CreateListParent : GetDataToSetCtrl
{
	/// <summary>
	/// Template for every unit; its rect size sets the spacing, and it is changed for a while
	/// during each rebuild.
	/// </summary>
	public GameObject create_unit;
	public enum ListType
	{
		InLine,
		Grid }
	;
	public ListType list_type = ListType.InLine;
	public Direct_ENUM list_direct = Direct_ENUM.down;
	/// <summary>
	/// Gap between units in a line; grids use grid_distance_x and grid_distance_y instead.
	/// </summary>
	public float delta_dis = 20;
	public float grid_distance_x;
	public float grid_distance_y;
	/// <summary>
	/// With one_row_nums and one_page_rows both nonzero the grid is split into page objects of
	/// one_row_nums x one_page_rows units.
	/// </summary>
	public int one_row_nums;
	public int one_page_rows;
	List<GameObject> page_obj_list;

	/// <summary>
	/// Local offset of the first unit; its absolute values also count toward the content size.
	/// </summary>
	public Vector2 init_pos = new Vector2 (0, -150);
	public GameObject list_group_obj;

	/// <summary>
	/// Step from one unit in a line to the next, set in Awake from the unit height or width plus
	/// delta_dis.
	/// </summary>
	protected float unit_distance;
	protected string server_datas_pool_key = string.Empty;
	protected int list_data_count = 0;

	float list_width = 640;
	float list_height = 880;
	public enum UnitType
	{
		Button,
		Image
		}

	;
	public UnitType unit_type = UnitType.Button;
	public enum BtnType
	{
		ChangePanel,
		MsgBox,
		Etc
		}

	;
	public BtnType btn_type = BtnType.ChangePanel;
	
	public ChangePanelCtrlValues change_panel_values = new ChangePanelCtrlValues ();
	public TextAsset[] on_btn_script;
	public bool is_add_long_press_func = false;
	public TextAsset[] msg_on_btn_script;
	public MsgBoxCtrlValues msg_values = new MsgBoxCtrlValues ();

	protected List<Hashtable> unit_lists_data;
	int unit_list_nums;
	int unit_list_display_nums;
	float unit_width;
	float unit_height;
	int display_unit_first_index;
	int display_unit_last_index;
	/// <summary>
	/// Units in creation order; unit i shows data row i, and the ones past the data count stay
	/// hidden for reuse.
	/// </summary>
	List<GameObject> units;
	float mod_quant;



	public enum IsScrollRect
	{
		Yes,
		No
		}

	;
	public IsScrollRect is_scroll_rect = IsScrollRect.No;
	public GameObject scroll_rect_obj;
	public bool scroll_rect_horizontal;
	public bool scroll_rect_vertical;
	public int delta_scroll_rect_width;
	public int delta_scroll_rect_height;
	
	/// <summary>
	/// Must run before any rebuild, since it creates the units list and measures the sizes the
	/// layout uses.
	/// </summary>
	public override void Awake ()
	{
		base.Awake ();
		RectTransform child_rt = create_unit.GetComponent<RectTransform> ();
		unit_width = child_rt.rect.width;
		unit_height = child_rt.rect.height;

		units = new List<GameObject> ();

		RectTransform group_rt = list_group_obj.GetComponent<RectTransform> ();
		list_width = group_rt.rect.width;
		list_height = group_rt.rect.height;
		list_group_oPos = group_rt.anchoredPosition;

		if (list_direct == Direct_ENUM.down || list_direct == Direct_ENUM.up) {
			unit_distance = unit_height + delta_dis;//單位之間的距離
			// Example: list height 880, init_pos.y -150, unit height 100, delta_dis 20 gives a
			// step of 120 and floor((880 - 100) / 120) = 6 units shown.
			unit_list_display_nums = Mathf.FloorToInt ((list_height - (Mathf.Abs (init_pos.y) - unit_height / 2)) / unit_distance);
			display_unit_last_index = unit_list_display_nums - 1;
			unit_list_nums = unit_list_display_nums * 3;

		} else if (list_direct == Direct_ENUM.left || list_direct == Direct_ENUM.right)
			unit_distance = unit_width + delta_dis;
		
		// 當網格每個page設置超過一定量時
		if (list_type == ListType.Grid && one_row_nums != 0 && one_page_rows != 0)
			page_obj_list = new List<GameObject> ();
	}
	/// <summary>
	/// Puts each script named by on_btn_script on the prefab, so every clone made from it carries
	/// them.
	/// </summary>
	public virtual void addPerfabUnitScript(){
		if (unit_type == UnitType.Button) {
			for (int i = 0; i < on_btn_script.Length; i++) {
				string file_name = on_btn_script [i].name;
				if (create_unit.GetComponent (file_name) == null)
					create_unit.AddComponent (file_name);
			}
		}
	}
	/// <summary>
	/// Passes the inspector fields to createUnitList; the pool and key must be filled first.
	/// </summary>
	public virtual void setAllDatas(){
		createUnitList (list_direct, delta_dis, unit_distance, 
			init_pos, list_width, list_height,
			create_unit, server_datas_pool_key,
			list_group_obj);
	}

	
	/// <summary>
	/// Each key picks an action by its part before the first underscore, and the whole key names
	/// the child to change.
	/// </summary>
	public virtual void assignUnitUnitValues(GameObject unit_unit, Hashtable unit_unit_datas)
	{
		foreach (DictionaryEntry item in unit_unit_datas)
		{
			string key = item.Key.ToString ();
			Transform key_tran = unit_unit.transform.Find (key);
			// Example: "text_title" sets the Text on child "text_title", and "group_info" recurses
			// into child "group_info" with a nested Hashtable.
			string origin_key = key.Split ('_') [0];
			if (origin_key == "text") {
				key_tran.GetComponent <Text>().text = (string)unit_unit_datas[key];
			}else if(origin_key == "imageShow"){
				var _value = unit_unit_datas [key];
				// Values that are not bool are ignored.
				if (_value.GetType () == typeof(bool)) {
					key_tran.gameObject.SetActive ((bool)_value);
				}
			}else if(origin_key == "unitInteractable"){
				unit_unit.GetComponent <Button>().interactable = (bool)unit_unit_datas[key];
			}else if(origin_key == "image"){
				if(unit_unit_datas[key]!=null){
					if(key_tran.GetComponent<CanvasGroup>())
						key_tran.GetComponent <CanvasGroup>().alpha = 1;
					Sprite spr =  unit_unit_datas[key] as Sprite;
					 key_tran.GetComponent <Image>().sprite = spr;
				}else{
					// A null image hides the child by setting its CanvasGroup alpha to 0, so the
					// child needs a CanvasGroup.
					key_tran.GetComponent <CanvasGroup>().alpha = 0;
				}
			}else if(origin_key == "group"){
				assignUnitUnitValues (key_tran.gameObject, unit_unit_datas [key] as Hashtable);
			}else if(origin_key == "visible"){
				// Example: "visible_icon" toggles child "icon".
				string key_name = key.Substring (origin_key.Length + 1);
				GameObject _obj = unit_unit.transform.Find (key_name).gameObject;
				var _v = unit_unit_datas [key];
				_obj.SetActive ((bool)_v);
			}else if(origin_key == "alpha"){
				// Convert.ToSingle accepts an int, double or numeric string here.
				unit_unit.GetComponent <CanvasGroup>().alpha = System.Convert.ToSingle (unit_unit_datas [key]);
			}
		}
	}

	/// <summary>
	/// Units are reused: only the shortfall between data rows and existing units is created, and
	/// extra units are hidden rather than destroyed.
	/// </summary>
	public virtual void createUnitList (Direct_ENUM list_direct, float delta_dis, float unit_distance, 
	                                     Vector2 init_pos, float list_width, float list_height,
	                                     GameObject create_unit, string server_datas_pool_key,
	                                     GameObject list_group_obj)
	{
		// The scripts go on the prefab before createUnits clones it, and come off again in
		// delPerfabUnitScript.
		addPerfabUnitScript();
		// The pool value must be a List<Hashtable>; if it is not, the cast gives null and Count
		// throws.
		unit_lists_data = server_datas_pool [server_datas_pool_key] as List<Hashtable>;
		list_data_count = unit_lists_data.Count;
		// Counted in units, as a paged grid's group holds its pages.
		int list_child_cnt = units.Count;
		// Example: 7 rows and 5 units create 2 more from index 5, while 3 rows and 5 units hide
		// units 3 and 4.
		int more_count = list_data_count - list_child_cnt;
		int total_width = 0;
		int total_height = 0;
		if(more_count > 0){
			createUnits(list_child_cnt, more_count);	
		}else{
			for(int i=list_data_count;i<list_child_cnt;i++){
				units [i].SetActive (false);
			}
		}

		for(int i=0;i<list_data_count;i++){
			// Reactivated on every rebuild, since an earlier rebuild may have hidden it.
			units [i].SetActive (true);
			Hashtable unit_unit_datas = unit_lists_data [i];
			assignUnitUnitValues (units [i], unit_unit_datas);
		}

		// 當網格每個page設置超過一定量時
		if (list_type == ListType.Grid && one_row_nums != 0 && one_page_rows != 0) {
			int page_obj_nums = page_obj_list.Count;
			// Only the first page stays visible after a rebuild.
			for (int i = 1; i < page_obj_nums; i++) {
				page_obj_list [i].SetActive (false);
			}
		}

		delPerfabUnitScript ();

		if (list_type == ListType.InLine) {
			if (list_direct == Direct_ENUM.up || list_direct == Direct_ENUM.down) {
				total_width = (int)(unit_width + Mathf.Abs (init_pos.x) + delta_scroll_rect_width);
				// Example: init_pos.y -150, 5 units of height 100 and delta_dis 20 give 150 + 500
				// + 80 = 730.
				total_height = (int)(Mathf.Abs (init_pos.y) + unit_height * list_data_count + delta_dis * (list_data_count - 1) + delta_scroll_rect_height);
			} else if (list_direct == Direct_ENUM.left || list_direct == Direct_ENUM.right) {
				total_height = (int)(unit_height + Mathf.Abs (init_pos.y) + delta_scroll_rect_height);
				total_width = (int)(Mathf.Abs (init_pos.x) + unit_width * list_data_count + delta_dis * (list_data_count - 1) + delta_scroll_rect_width);
			}
		} else if (list_type == ListType.Grid) {
			// With neither count set, a row holds as many units as fit the list width, as in createUnits.
			int row_units = (one_row_nums == 0 && one_page_rows == 0) ? Mathf.FloorToInt (getListWidth() / unit_width) : one_row_nums;
			total_width = (int)(Mathf.Abs (init_pos.x) + (grid_distance_x + unit_width) * row_units + delta_scroll_rect_width);
			if (one_page_rows == 0) {
				// Rounds up: 10 units at 3 per row give 3 rows plus 1 for the remainder.
				int row_nums = list_data_count / row_units;
				if (list_data_count % row_units != 0)
					row_nums += 1;
				total_height = (int)(Mathf.Abs (init_pos.y) + (grid_distance_y + unit_height) * (row_nums) + delta_scroll_rect_height);
			} else {
				// A paged grid is sized to a single page.
				total_height = (int)(Mathf.Abs (init_pos.y) + (grid_distance_y + unit_height) * one_page_rows + delta_scroll_rect_height);
			}
		}

		// Runs only when a ScrollRect object is assigned.
		if (scroll_rect_obj) {
			RectTransform rt = list_group_obj.GetComponent <RectTransform> ();
			rt.sizeDelta = new Vector2(total_width,total_height);

			RectTransform scroll_rt = scroll_rect_obj.GetComponent <RectTransform> ();
			int srt_w = (int)scroll_rt.rect.width;
			int srt_h = (int)scroll_rt.rect.height;
			// Scrolling is switched off on an axis whose content fits inside the view, and on again
			// when a rebuild overflows it.
			scroll_rect_obj.GetComponent <ScrollRect>().horizontal = scroll_rect_horizontal && total_width > srt_w;
			scroll_rect_obj.GetComponent <ScrollRect>().vertical = scroll_rect_vertical && total_height > srt_h;
		}
	}

	/// <summary>
	/// add_index is the data index of the first new unit and rises once per unit, so new units line
	/// up after the existing ones.
	/// </summary>
	public virtual void createUnits(int add_index,int create_unit_nums){
		int row_nums = one_row_nums;
		int page_rows = one_page_rows;

		for(int i=0;i<create_unit_nums;i++){
			GameObject unit_unit = Instantiate (create_unit) as GameObject;
			if(unit_type == UnitType.Button){
				unit_unit.SendMessage ("setAddLongPressFunc", is_add_long_press_func, SendMessageOptions.DontRequireReceiver);
				unit_unit.SendMessage ("sendSetLongPress", SendMessageOptions.DontRequireReceiver);
				if (btn_type == BtnType.MsgBox) {
					// The MsgBox payload is the ChangePanel payload with msg_values added as a
					// fourth element; units with no addListener ignore the messages.
					unit_unit.SendMessage ("addListener",new UnityScript.Lang.Array (change_panel_values.want_data,change_panel_values.panel_dis,change_panel_values.panel_act,msg_values), SendMessageOptions.DontRequireReceiver);
				} else if (btn_type == BtnType.ChangePanel) {
					unit_unit.SendMessage ("addListener", new UnityScript.Lang.Array (change_panel_values.want_data, change_panel_values.panel_dis, change_panel_values.panel_act), SendMessageOptions.DontRequireReceiver);
				} else {
					unit_unit.SendMessage ("addListener", new UnityScript.Lang.Array (), SendMessageOptions.DontRequireReceiver);
				}
			}
			// Passing false keeps the prefab's local placement under the group.
			unit_unit.transform.SetParent (list_group_obj.transform,false);
			units.Add (unit_unit);

			if (list_type == ListType.Grid) {
				if (one_row_nums != 0 && one_page_rows != 0) {
					int page_max = one_row_nums * one_page_rows;
					// Example: 3 x 4 pages hold 12 units, so index 14 goes to page 1.
					int page_index = Mathf.FloorToInt ((add_index / page_max));
					// A new page is made at each index that opens a page (0, 12, 24 ...).
					if (add_index % page_max == 0) {
						GameObject page_obj = new GameObject ();
						page_obj.name = "page_obj";
						page_obj.AddComponent<RectTransform> ();
						RectTransform page_rt = page_obj.GetComponent <RectTransform>();
						page_rt.sizeDelta = new Vector2 (getListWidth(), getListHeight());
						page_obj_list.Add (page_obj);
					}
					page_obj_list [page_index].transform.SetParent (list_group_obj.transform, false);
					units [add_index].transform.SetParent (page_obj_list [page_index].transform, false);
				} else {
					if(one_row_nums != 0 && one_page_rows == 0){
						
					}else if(one_row_nums == 0 && one_page_rows != 0){
						row_nums = Mathf.RoundToInt(create_unit_nums / (one_page_rows));
						float mod_quant = create_unit_nums % (one_page_rows);
						if(mod_quant != 0)
							row_nums += 1;
					}else if(one_row_nums == 0 && one_page_rows == 0){
						// Example: a list 640 wide and units 200 wide give 3 columns.
						row_nums = Mathf.FloorToInt(getListWidth()/unit_width);
					}
				}


				// Column and row of the unit inside its grid, found from its index.
				int genX = add_index % (row_nums);
				int genY = Mathf.FloorToInt (add_index / (row_nums));
				// A paged unit's row counts from the top of its page: slot 14 with 3 x 4 pages is row 0.
				if (one_row_nums != 0 && one_page_rows != 0)
					genY %= page_rows;
				// The offset is taken in the unit's own local space, so its scale applies, and
				// then turned into a world position.
				unit_unit.transform.position = 
					unit_unit.transform.TransformPoint (init_pos.x + grid_distance_x * genX + unit_width * genX,
					                                       init_pos.y - grid_distance_y * genY - unit_height * genY, 0);
			}else if(list_type == ListType.InLine){
				if(list_direct == Direct_ENUM.up){
					// Going up, each later unit sits one step higher; going down, one step lower.
					unit_unit.transform.position = unit_unit.transform.TransformPoint (init_pos.x, init_pos.y + unit_distance * add_index, 0);
				}else if(list_direct == Direct_ENUM.down){
					unit_unit.transform.position = unit_unit.transform.TransformPoint (init_pos.x, init_pos.y - unit_distance * add_index, 0);
				}else if(list_direct == Direct_ENUM.right){
					unit_unit.transform.position = unit_unit.transform.TransformPoint (init_pos.x + unit_distance * add_index,init_pos.y, 0);
				}else if(list_direct == Direct_ENUM.left){
					unit_unit.transform.position = unit_unit.transform.TransformPoint (init_pos.x - unit_distance * add_index,init_pos.y, 0);
				}
			}

			
			add_index++;
		}
	}

	/// <summary>
	/// Passing true lets DestroyImmediate remove components from the prefab asset, returning it to
	/// its plain form.
	/// </summary>
	public virtual void delPerfabUnitScript(){
		if (unit_type == UnitType.Button) {
			for (int i = 0; i < on_btn_script.Length; i++) {
				string file_name = on_btn_script [i].name;
				if (create_unit.GetComponent (file_name) != null)
					DestroyImmediate(create_unit.GetComponent (file_name),true);
			}
		}
	}

	/// <summary>
	/// Virtual so subclasses can change the width used for grid columns and page size.
	/// </summary>
	public virtual float getListWidth(){
		return list_width;
	}
	public virtual float getListHeight(){
		return list_height;
	}

	Vector2 list_group_oPos ;
}
