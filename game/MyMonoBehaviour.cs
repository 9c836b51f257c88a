/*
 * Caches the GameObject and Transform, filled in Awake or lazily on first use, and offers empty
 * virtual lifecycle hooks for subclasses to override.
 */
using UnityEngine;

public class MyMonoBehaviour : MonoBehaviour
{
	protected GameObject _cachedGo;
	protected Transform _cachedTransform;
	public virtual GameObject CachedGameObject()
	{
			if (_cachedGo == null)
				_cachedGo = gameObject;
			return _cachedGo;
	}
	
	public virtual Transform CachedTransform()
	{
			if (_cachedTransform == null)
				_cachedTransform = transform;
			return _cachedTransform;
	}
	
	public virtual void Awake ()
	{
			_cachedGo = gameObject;
			_cachedTransform = transform;
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void OnEnable ()
	{
	}

	public virtual void onBtn ()
	{
	}
}
