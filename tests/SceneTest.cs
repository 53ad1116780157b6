using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Statics are shared: each test starts from an empty scene and no saved data.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		UserData.Load();
		UserData.ResetEvent();
		TalvemexInputManager.LockAllItemForTime(0);
		MenuManager.startElement = null;
		Application.loadedLevel = null;
		AudioListener.volume = 1;
		Screen.width = 1024;
	}

	protected static void Run(float seconds)
	{
		for (float t = seconds; t > 0; t -= MenuScene.Step)
		{
			MenuScene.Frame();
		}
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
