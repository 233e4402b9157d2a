/*
 * Provides lazily created singletons. The MonoBehaviour version searches the scene for a T, else
 * makes a GameObject named after the type; the plain version constructs T on first access.
 */
using UnityEngine;
using System;

public abstract class SA_Singleton <T> : MonoBehaviour where T : MonoBehaviour  {

	private static T _instance;

	private static bool applicationIsQuitting = false;

	[Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance {
		get {
			return Instance;
		}
	}

	public static T Instance {
		get {
			// Once an instance for this T is destroyed or the app quits, Instance returns null for
			// the rest of the run instead of recreating an object.
			if(applicationIsQuitting) {
				return null;
			}

			if(_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				if(_instance == null) {
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			}

			return _instance;
		}
	}

	public static bool HasInstance {
		get {
			return !IsDestroyed;
		}
	}

	public static bool IsDestroyed {
		get {
			// Unity's overloaded == also reports a destroyed object as null.
			if(_instance == null) {
				return true;
			}
			return false;
		}
	}

	protected virtual void OnDestroy() {
		_instance = null;
		applicationIsQuitting = true;
	}

	protected virtual void OnApplicationQuit() {
		_instance = null;
		applicationIsQuitting = true;
	}
}


public abstract class SA_NonMonoSingleton<T> where T : SA_NonMonoSingleton<T> , new ()  {
	private static T _Instance;
	public static T Instance {
		get {
			if(_Instance == null) {
				_Instance = new T();
			}

			return _Instance;
		}
	}
}
