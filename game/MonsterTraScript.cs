/*
 * Holds the object whose last child eater mode destroys on a kill.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class MonsterTraScript : MyMonoBehaviour {

	public GameObject monsterAnimeParent;

}
