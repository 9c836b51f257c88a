/// <summary>
/// Builds a list or grid of create_unit clones under list_group_obj, at runtime and also in edit
/// mode. Awake measures the template and the group, derives unit_distance and the visible count,
/// and takes back any children already under the group. It then calls createUnitList, which tops
/// the list up to list_data_count through createUnits, hides surplus units and hides every page
/// after the first. createUnitList also sizes the group to its content and enables each ScrollRect
/// axis only where the content overflows the scroll view. createUnits places each new clone by its
/// running index, and for a paged grid it parents the clone into a page object.
/// </summary>
[System.Serializable]
[UnityEngine.ExecuteInEditMode]
public class OnlyCreateListParent : MyMonoBehaviour
{
	// exe = execute editMode
	// fun = function
	public int list_data_count;
	public UnityEngine.GameObject list_group_obj;
	/// <summary>
	/// This template is cloned for each unit, and its RectTransform size sets unit_width and
	/// unit_height.
	/// </summary>
	public UnityEngine.GameObject create_unit;
	
	public OnlyCreateListParent.ListType list_type;		// exe - ListType
	[System.Serializable]
	public enum ListType
	{
		InLine,		// 線性做法
		Grid,		// 網格做法
		
	}

	public Direct_ENUM list_direct = Direct_ENUM.down;			// exe - Direct_ENUM
	
	public float delta_dis = 20;					// 單位與單位之間的距離
	public float grid_distance_x;			// x軸之間，unit與unit的大小間距
	public float grid_distance_y;			// y軸之間，unit與unit的大小間距
	public int one_row_nums;				// 一行放多少個(只在網格list制作有用到)
	public int one_page_rows;				// "有幾從上至下的行數"為一個page(只在網格list制作有用到)

	/// <summary>
	/// Stays null unless the list is a grid with both one_row_nums and one_page_rows set; the paged
	/// branches rely on that.
	/// </summary>
	private System.Collections.Generic.List<UnityEngine.GameObject> page_obj_list;

	public UnityEngine.Vector2 init_pos = new UnityEngine.Vector2(0, 0);	// 創造第一個物件時的initial position
	public OnlyCreateListParent.IsScrollRect is_scroll_rect = OnlyCreateListParent.IsScrollRect.No;  //創完list是否要加rect
	[System.Serializable]
	public enum IsScrollRect
	{
		Yes,
		No
		
	}

	public UnityEngine.GameObject scroll_rect_obj;
	public bool scroll_rect_horizontal;
	public bool scroll_rect_vertical;
	public int delta_scroll_rect_width;
	public int delta_scroll_rect_height;
	/// <summary>
	/// The step between neighbouring inline units along the list direction: unit size plus
	/// delta_dis.
	/// </summary>
	protected float unit_distance;
	protected string server_datas_pool_key = string.Empty;

	/// <summary>
	/// These defaults apply only until Awake reads the group's rect.
	/// </summary>
	private float list_width = 640;
	private float list_height = 880;
	protected System.Collections.Generic.List<System.Collections.Hashtable> unit_lists_data;

	/// <summary>
	/// Set only for up and down lists: the number of units that fit the view, and three times that
	/// number.
	/// </summary>
	private int unit_list_nums;
	private int unit_list_display_nums;

	private float unit_width;
	private float unit_height;
	private int display_unit_first_index;	// 目前顯示中index最小的child
	private int display_unit_last_index;		// 目前顯示中index最大的child

	private System.Collections.Generic.List<UnityEngine.GameObject> units;

	private float mod_quant;

	private UnityEngine.Vector2 list_group_oPos;

	public virtual void Awake()
	{
		// The unit size comes from the template's rect, so the template's RectTransform must
		// already have its final size.
		UnityEngine.RectTransform child_rt = create_unit.GetComponent<UnityEngine.RectTransform>();
		
		unit_width = child_rt.rect.width;
		unit_height = child_rt.rect.height;
		
		units = new System.Collections.Generic.List<UnityEngine.GameObject>();
		
		// get group parent obj size
		UnityEngine.RectTransform group_rt = list_group_obj.GetComponent<UnityEngine.RectTransform>();
		
		list_width = group_rt.rect.width;
		list_height = group_rt.rect.height;
		list_group_oPos = group_rt.anchoredPosition;
		
		if (list_direct == Direct_ENUM.down || list_direct == Direct_ENUM.up) {
			// Example for the count below: unit_height 100, delta_dis 20, init_pos.y -60 and
			// list_height 880 give unit_distance 120. The count is then floor((880 - (60 - 50)) /
			// 120) = floor(7.25) = 7 visible units.
			unit_distance = unit_height + delta_dis;
			
			// 一共可以顯示幾個單位 = 單位間距(unit_distance) 可以整除{父物件高-開始的center與邊緣距離}
			unit_list_display_nums = (int)UnityEngine.Mathf.Floor((list_height - (UnityEngine.Mathf.Abs(init_pos.y) - unit_height / 2)) / unit_distance);
			// In that example indices 0 to 6 form the visible window, and the pool is three
			// windows, 21.
			display_unit_last_index = unit_list_display_nums - 1;
			unit_list_nums = unit_list_display_nums * 3;
		}
		else if (list_direct == Direct_ENUM.left || list_direct == Direct_ENUM.right) {
			// Horizontal lists get only the step; their visible count and window keep their
			// defaults.
			unit_distance = unit_width + delta_dis;
		}
		
		// Page objects are tracked only for a paged grid, and createUnitList and createUnits apply
		// the same test.
		if (list_type == OnlyCreateListParent.ListType.Grid && one_row_nums != 0 && one_page_rows != 0) {
			page_obj_list = new System.Collections.Generic.List<UnityEngine.GameObject>();
		}

		// Children already in the group (clones saved from an edit-mode run) are taken back as the
		// units, or for a paged grid as the pages and the units they hold.
		for (int i = 0; i < list_group_obj.transform.childCount; i++) {
			UnityEngine.Transform child = list_group_obj.transform.GetChild(i);
			// For a paged grid, every direct child counts as a page and only its children become
			// units.
			if (page_obj_list == null) {
				units.Add(child.gameObject);
			}
			else {
				page_obj_list.Add(child.gameObject);
				for (int j = 0; j < child.childCount; j++) {
					units.Add(child.GetChild(j).gameObject);
				}
			}
		}
		
		// The fields are passed as arguments, and createUnitList's parameters shadow the fields
		// with the same names.
		createUnitList(list_direct, delta_dis, unit_distance, init_pos, list_width, list_height, create_unit, list_group_obj);
	} // Awake
	
	// 動態創造上下左右的list
	virtual public void createUnitList(Direct_ENUM list_direct, float delta_dis, float unit_distance, UnityEngine.Vector2 init_pos, float list_width, float list_height, UnityEngine.GameObject create_unit, UnityEngine.GameObject list_group_obj)
	{
		// The units made or taken back in Awake; not the group's children, which for a paged grid are pages
		int group_unit_num = units.Count;
		
		// 應建立之單位與實際子物件數量的差異
		int create_num_diff = list_data_count - group_unit_num;
		
		int correct_rect_width = 0;
		int correct_rect_height = 0;

		// New units continue the index sequence after the existing ones, and createUnits uses that
		// sequence to place them. With 5 units and list_data_count 8, indices 5, 6 and 7 are
		// cloned.
		int create_start_index = group_unit_num;
		
		// 如果需創更多物件->創建更多，反之亦同
		if (create_num_diff > 0) {
			createUnits(create_start_index, create_num_diff);
		}
		else {
			// Surplus units are hidden, not destroyed.
			for (int i = list_data_count; i < group_unit_num; i++) {
				units[i].SetActive(false);
			}
		}

		if (list_type == OnlyCreateListParent.ListType.Grid && one_row_nums != 0 && one_page_rows != 0) {
			// Only the first page stays active after each build.
			int pageSum = page_obj_list.Count;

			if (pageSum > 1) {
				for (int i = 1; i < pageSum; i++) {
					page_obj_list[i].SetActive(false);
				}
			}
		}
			
		// 設定group obj的長寬
		if (list_type == OnlyCreateListParent.ListType.InLine) {
			if (list_direct == Direct_ENUM.up || list_direct == Direct_ENUM.down) {
				// A vertical list is one unit wide, and its height holds every unit plus the gaps
				// between them. For example, 8 units of 100 with delta_dis 20 and init_pos.y -60
				// give 60 + 800 + 140 = 1000, plus delta_scroll_rect_height.
				correct_rect_width = (int)(unit_width + UnityEngine.Mathf.Abs(init_pos.x)+delta_scroll_rect_width);
				correct_rect_height = (int)(UnityEngine.Mathf.Abs(init_pos.y) + unit_height * list_data_count + delta_dis * (list_data_count - 1)+delta_scroll_rect_height);
			}
			else if (list_direct == Direct_ENUM.left || list_direct == Direct_ENUM.right) {
				// Horizontal lists swap the roles: the height is one unit and the width grows with
				// the count.
				correct_rect_height = (int)(unit_height + UnityEngine.Mathf.Abs(init_pos.y)+delta_scroll_rect_height);
				correct_rect_width = (int)(UnityEngine.Mathf.Abs(init_pos.x) + unit_width * list_data_count + delta_dis * (list_data_count - 1)+delta_scroll_rect_width);
			}
		}
		else if (list_type == OnlyCreateListParent.ListType.Grid) {
			// grid行的correct_width只需看一行放幾個
			// With neither count set, a row holds as many units as fit the list width, as in createUnits.
			int row_units = (one_row_nums == 0 && one_page_rows == 0) ? (int)UnityEngine.Mathf.Floor(getListWidth() / unit_width) : one_row_nums;
			// Each column takes grid_distance_x + unit_width, so 4 units per row of 100 with a gap
			// of 10 give 440, plus Abs(init_pos.x) and delta_scroll_rect_width.
			correct_rect_width = (int)(UnityEngine.Mathf.Abs(init_pos.x) + (grid_distance_x + unit_width) * row_units+delta_scroll_rect_width);

			if (one_page_rows == 0) {
				// Integer division happens first, so Floor has nothing to drop.
				// The remainder check below rounds up: 10 items at 4 per row gives 3 rows.
				int now_rows = (int)UnityEngine.Mathf.Floor(list_data_count / row_units);

				if (list_data_count % row_units != 0) {
					now_rows++;
				}

				correct_rect_height = (int)(UnityEngine.Mathf.Abs(init_pos.y) + ((grid_distance_y + unit_height) * now_rows)+delta_scroll_rect_height);
			}
			else {
				// A paged grid is sized for one page of rows, whatever the item count.
				correct_rect_height = (int)(UnityEngine.Mathf.Abs(init_pos.y) + ((grid_distance_y + unit_height) * one_page_rows)+delta_scroll_rect_height);
			}
		}

		// The size is applied only when a scroll view is assigned; without one the computed size
		// goes unused.
		if (scroll_rect_obj) {
			UnityEngine.RectTransform group_rt = list_group_obj.GetComponent<UnityEngine.RectTransform>();

			group_rt.sizeDelta = new UnityEngine.Vector2(correct_rect_width, correct_rect_height);

			UnityEngine.RectTransform scroll_rt = scroll_rect_obj.GetComponent<UnityEngine.RectTransform>();
			// The content size is compared with the scroll view's own rect, taken here as the
			// viewport.
			int scrollRect_width = (int)scroll_rt.rect.width;
			int scrollRect_height = (int)scroll_rt.rect.height;

			//若高長都只有一個卷軸的高長就設false不設動; a later build that overflows turns it on again
			scroll_rect_obj.GetComponent<UnityEngine.UI.ScrollRect>().horizontal = scroll_rect_horizontal && correct_rect_width > scrollRect_width;
			scroll_rect_obj.GetComponent<UnityEngine.UI.ScrollRect>().vertical = scroll_rect_vertical && correct_rect_height > scrollRect_height;
		}
	} // createUnitList

	/// <summary>
	/// Clones create_unit create_unit_nums times, giving the clones indices add_index, add_index +
	/// 1 and so on. Each index alone fixes a clone's slot and page, and the paged branch reads
	/// units[add_index] as the new clone, so the start must equal units.Count.
	/// </summary>
	virtual public void createUnits(int add_index, int create_unit_nums)
	{
		// 建立多少的量
		int display_row_nums = one_row_nums;						// 一行可以顯示幾個
		int page_rows = one_page_rows;						// "一個page"有幾列
		
		// 增加 UnitList boject
		for (int i = 0; i < create_unit_nums; i++) {
	
			UnityEngine.GameObject obj_clone = UnityEngine.Object.Instantiate(create_unit) as UnityEngine.GameObject;
			
			// Passing false keeps the template's local position, rotation and scale instead of
			// keeping its world transform.
			obj_clone.transform.SetParent(list_group_obj.transform, false);				// false -> 不改變 caled proportions
			
			// 將創造的物件放到units list裡
			units.Add(obj_clone);
			
			if (list_type == OnlyCreateListParent.ListType.Grid) {
				if (one_row_nums != 0 && one_page_rows != 0) {
					// 每個page要顯示的個數
					int unit_per_page = one_row_nums * one_page_rows;
					// Example with 2 x 2 pages: index 5 falls on page 5 / 4 = 1, and a new page is
					// created at indices 0, 4, 8 and so on.
					int page_index = (int)UnityEngine.Mathf.Floor(add_index / unit_per_page);

					// 以這個條件進來創建page_obj
					if (add_index % unit_per_page == 0)
					{
						// Each page is an empty RectTransform the size of the group read in Awake.
						UnityEngine.GameObject page_obj = new UnityEngine.GameObject();
						page_obj.name = "page_obj";
						page_obj.AddComponent<UnityEngine.RectTransform>();
						
						UnityEngine.RectTransform page_obj_rectT = page_obj.GetComponent<UnityEngine.RectTransform>();
						
						// note: 將page大小設定為list_group_obj的size
						page_obj_rectT.sizeDelta = new UnityEngine.Vector2(getListWidth(), getListHeight());
						
						page_obj_list.Add(page_obj);
					}
					
					// Pages are children of the group and units are children of their page, which
					// is why Awake reads a paged grid two levels deep.
					page_obj_list[page_index].transform.SetParent(list_group_obj.transform, false);
					// units holds a unit for every slot before add_index, so this is the new clone.
					units[add_index].transform.SetParent(page_obj_list[page_index].transform, false);
				}
				// 以下兩種情況if不會進來，故display_row_nums(one_row_nums)與page_rows(one_page_rows)不會作用
				else
				if (one_row_nums != 0 && one_page_rows == 0)
				{
					
				}
				
				else if (one_row_nums == 0 && one_page_rows != 0) { // 獲得一行(one_row_nums)應該要放幾個
					// Rows-only grid: columns per row = ceil(create_unit_nums / one_page_rows),
					// counting only this call's units. For example, 10 units over 3 rows give 3 +
					// 1 = 4 columns.
					display_row_nums = UnityEngine.Mathf.RoundToInt(create_unit_nums / one_page_rows);

					float temp_nums = create_unit_nums % one_page_rows;

					if (temp_nums != 0) {
						display_row_nums++;
					}
				} else if (one_row_nums == 0 && one_page_rows == 0) { // 如果皆為0則為自動取得list_group_obj的寬可以放幾個
					// With neither count set, the row takes as many columns as fit the group
					// width: 640 / 100 floors to 6.
					display_row_nums = (int)UnityEngine.Mathf.Floor(getListWidth() / unit_width);
				}
				
				// 計算element顯示在哪裡
				int x_index = add_index % display_row_nums;
				int y_index = (int)UnityEngine.Mathf.Floor(add_index / display_row_nums);
				// A paged unit's row counts from the top of its page: index 6 with 2 x 2 pages is row 1.
				if (one_row_nums != 0 && one_page_rows != 0) {
					y_index %= page_rows;
				}

				// clone object position
				obj_clone.transform.localPosition = new UnityEngine.Vector3(init_pos.x + (grid_distance_x * x_index) + (unit_width * x_index), 
				                                                            init_pos.y - (grid_distance_y * y_index) - (unit_height * y_index), 0f);
			}
			else if (list_type == OnlyCreateListParent.ListType.InLine) {
				// direction是up
				if (list_direct == Direct_ENUM.up) {
					// Up lists grow upward from init_pos and down lists downward; right and left
					// lists do the same along x, each step being unit_distance.
					obj_clone.transform.localPosition = new UnityEngine.Vector3(init_pos.x, init_pos.y + unit_distance * add_index, 0f);
				}
				// direction是down
				else if (list_direct == Direct_ENUM.down) {
					obj_clone.transform.localPosition = new UnityEngine.Vector3(init_pos.x, init_pos.y - unit_distance * add_index, 0f);
				}
				// direction是right
				else if (list_direct == Direct_ENUM.right) {
					obj_clone.transform.localPosition = new UnityEngine.Vector3(init_pos.x + unit_distance * add_index, init_pos.y, 0f);
				}
				// direction是left
				else if (list_direct == Direct_ENUM.left) {
					obj_clone.transform.localPosition = new UnityEngine.Vector3(init_pos.x - unit_distance * add_index, init_pos.y, 0f);
				}
			}
			
			// Advances the running index, so the next clone takes the next slot.
			add_index++;
		} // for 增加 UnitList boject
	} // createUnits

	virtual public float getListWidth()
	{
		// Returns the group width read in Awake, or 640 before Awake has run.
		return list_width;
	} // getListWidth

	virtual public float getListHeight()
	{
		return list_height;
	} // getListHeight
}
