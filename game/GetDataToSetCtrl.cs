/*
 * Base component that owns the server_datas_pool Hashtable, created in Awake, which subclasses
 * fill and read by key. setDisplayData finds the first object with a tag and shows data on it by
 * the tag's prefix.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class GetDataToSetCtrl : MonoBehaviour
{
	protected Hashtable server_datas_pool;
	public List<GameObject> manual_datas;

	public virtual void Awake(){
		server_datas_pool = new Hashtable ();
	}
	public virtual void Start(){}
	public virtual void Update(){}

	public virtual void getData (string[] update_arr)
	{
		
	}

	public virtual void setDisplayData(FindObjMethod_ENUM find_method, string find_name, System.Object data)
	{
		// Any failure here is logged as a missing tag, such as no tagged object, a find_method
		// other than FIND_TAG, or a missing component.
		try{
			GameObject[] objs = null;
			if (find_method == FindObjMethod_ENUM.FIND_TAG) {
				objs = GameObject.FindGameObjectsWithTag (find_name);
			}
			GameObject obj = objs [0];
			// Example: tag "text_gold" sets a Text, and "image_x" loads the sprite at the
			// Resources path given in data.
			string d_kind = find_name.Split ('_') [0];
			if (d_kind == "imageNumber") {
				obj.GetComponent <NumbersCtrl>().setNumber (System.Convert.ToInt32 (data));
			}else if(d_kind == "text"){
				obj.GetComponent <Text>().text = data.ToString();
			}else if(d_kind == "image"){
				Sprite spr =  Resources.Load(((string)data), typeof(Sprite)) as Sprite;
				obj.GetComponent <Image>().sprite = spr;
			}
		}catch(System.Exception){
			Debug.LogError ("can't find '" + find_name + "' Tag");
		}
	}

	public virtual System.Object getServerData(System.Object index){
		return server_datas_pool [index];
	}
} 
