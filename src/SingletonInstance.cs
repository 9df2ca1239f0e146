/*
 * A base class that exposes its object's T component as the static Instance, set in Awake.
 */
using UnityEngine;

public abstract class SingletonInstance<T> : MonoBehaviour where T : Component
{
	private static T instance;
	public static T Instance => instance;

	protected virtual void Awake()
	{
		instance = GetComponent<T>();
	}
}
