/*
 * Passing the component keeps its whole object across scene loads from Start onward.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroy : MonoBehaviour{
	public virtual void Start () {
		DontDestroyOnLoad(this);
	}
}
