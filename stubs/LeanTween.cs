// Small working replacement of the LeanTween tweening library (not the library itself), written from
// the game's calls: value and move tweens that the stand-in's frame loop advances, with easing, a
// completion action and cancel.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear = 1, easeInOutQuad = 4 }

public class LTDescr
{
	internal GameObject target;
	internal float from, to, time, passed;
	internal Action<float> onUpdate;
	internal RectTransform rect;
	internal Vector3 start, end;
	internal Action onComplete;
	internal LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	/// <summary>Moves on by deltaTime; true once it has reached its end.</summary>
	internal bool advance(float deltaTime)
	{
		passed += deltaTime;
		float k = time <= 0 ? 1 : Math.Min(1, passed / time);
		if (ease == LeanTweenType.easeInOutQuad) k = k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k);
		if (onUpdate != null) onUpdate(from + (to - from) * k);
		if (rect != null) rect.localPosition = new Vector3(start.x + (end.x - start.x) * k, start.y + (end.y - start.y) * k, start.z + (end.z - start.z) * k);
		return passed >= time;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return add(new LTDescr { target = gameObject, onUpdate = callOnUpdate, from = from, to = to, time = time });
	}

	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
	{
		return add(new LTDescr { target = rectTrans.gameObject, rect = rectTrans, start = rectTrans.localPosition, end = to, time = time });
	}

	/// <summary>Drops the object's tweens without completing them.</summary>
	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(t => ReferenceEquals(t.target, gameObject));
	}

	static LTDescr add(LTDescr tween)
	{
		tweens.Add(tween);
		return tween;
	}

	internal static void update(float deltaTime)
	{
		foreach (LTDescr t in tweens.ToArray()) {
			if (!tweens.Contains(t)) continue;
			if (t.target == null) { tweens.Remove(t); continue; }
			bool done = false;
			Host.Guard(() => done = t.advance(deltaTime));
			if (done && tweens.Remove(t) && t.onComplete != null) Host.Guard(t.onComplete);
		}
	}

	internal static void reset() { tweens.Clear(); }
}
