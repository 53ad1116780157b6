/*
 * StartLoading stores the scene name statically. When this object's renderer becomes visible and
 * the name is longer than one character, Update waits one second and then loads that scene by
 * name.
 */
using UnityEngine;

public class loading : MonoBehaviour 
{
	private bool loadingBegin = false;
	public static string sceneName = string.Empty;
	
	private float timeDelay = 1.0f;
	
	public static void StartLoading(string scene)
	{
		sceneName = scene;
	}
	
	public void OnBecameVisible()
	{
		if (sceneName.Length <= 1)
		{
			return;
		}
		
		loadingBegin = true;
	}
	
	public void Update()
	{
		if (!loadingBegin)
		{
			return;
		}
		
		timeDelay -= Time.deltaTime;
		
		if (timeDelay <= 0.0f)
		{
			Application.LoadLevel(sceneName);
		}
	}
}
