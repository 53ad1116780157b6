using System;
using UnityEngine;

public static class Util
{
	/// <summary>
	/// Logs an error when the scene holds more than one object of the type.
	/// </summary>
	public static void CheckIfUniqueObject(Type type)
	{
		if (UnityEngine.Object.FindObjectsOfType(type).Length > 1)
		{
			Debug.LogError("More than one " + type.Name + " in the scene");
		}
	}
}
