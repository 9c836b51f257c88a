/*
 * Walks a killer-mode monster left by ZOMBIE_MOVE_DISTANCE over the level's full time, so it
 * arrives as the clock would run out; die and completion both cancel the tween.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class ZombieMove : MyMonoBehaviour 
{
	
	public bool stop;
	private Vector2 targetPos;
	
	public override void Awake()
	{
		// The target is fixed in Awake from the starting anchored position, before Start begins
		// the tween.
		targetPos = CachedGameObject().GetComponent<RectTransform>().anchoredPosition;
		targetPos = new Vector2(targetPos.x - GlobalValues.ZOMBIE_MOVE_DISTANCE, targetPos.y);
	}
	
	public override void Start()
	{
		LeanTween.move(CachedGameObject().GetComponent<RectTransform>(), targetPos,
		               GlobalValues.TIME_MAX_ARR[GlobalValues.playModeNow][GlobalValues.playLVNow]).setOnComplete(onCompleteFunc);
		
	}
	
	public virtual void die()
	{
		LeanTween.cancel(CachedGameObject());
	}
	
	public virtual void onCompleteFunc()
	{
		LeanTween.cancel(CachedGameObject());
	}

}
