/*
 * Saves the Take 001 animation's time each frame in a static field and restores it on Start, so a
 * new instance resumes there.
 */
using UnityEngine;

public class BonusLevelController : MonoBehaviour
{
	public static float animationTime = 0;
	
	private void Start ()
	{
		animation["Take 001"].time = animationTime;
	}
	
	private void Update ()
	{
		animationTime = animation["Take 001"].time;
	}
}
