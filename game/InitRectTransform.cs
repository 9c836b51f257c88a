/*
 * Sets its RectTransform size to the inspector width and height in Awake.
 */
using UnityEngine;

public class InitRectTransform : MonoBehaviour {
	public float width;
	public float height;
	// Use this for initialization
	public virtual void Awake () {
		this.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
	}
}
