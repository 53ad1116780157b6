using UnityEngine;

/// <summary>
/// Instance is the one T in the scene. It is looked up whenever there is none or the old one was
/// destroyed, so it needs no Awake of its own and a new scene finds its own.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;
	
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(T)) as T;
			}
			return instance;
		}
	}
}
