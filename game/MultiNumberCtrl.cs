/*
 * References for a multi number; marksman matches fire boom's Animator.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class MultiNumberCtrl : MyMonoBehaviour {
	
	public GameObject numberText;

	public GameObject flyObj;
	public GameObject boomObj;
	
}
