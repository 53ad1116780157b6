/*
 * A serializable settings object, so its RollTime (default 0.3) is shown and saved in the
 * Inspector of any component that holds it.
 */
using UnityEngine;

[System.Serializable]
public class MovementTimers
{
	public float RollTime = 0.3f;
}
