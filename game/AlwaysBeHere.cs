/*
 * Keeps its object across scene loads and quits the application whenever Escape is pressed.
 */
using UnityEngine;

[System.Serializable]
public class AlwaysBeHere : MyMonoBehaviour{
	public override void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}

	public override void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
