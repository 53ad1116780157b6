// Plain stand-in for the Unity engine: time, screen, input, GUI, saved prefs and outside effects.
// The host sets the time, screen, touches and typed keys; effects print one line and keep the last value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, fixedDeltaTime, time;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static string inputString = "";
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	// Records what is drawn this frame.
	public static class GUI
	{
		public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)>();

		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add((position, text));

		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style)
		{
			text += Input.inputString;
			text = text.Substring(0, Math.Min(text.Length, maxLength));
			drawn.Add((position, text));
			return text;
		}
	}

	// Kept in memory, written by Save to a file in the working folder and read at first use.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> data;

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null)
				{
					data = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1])) : new Dictionary<string, string>();
				}
				return data;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Data.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Data[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => Data[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetString(string key, string value) => Data[key] = value;
		public static void DeleteAll() => Data.Clear();
		public static void Save() => File.WriteAllLines(file, Data.Select(p => p.Key + "\t" + Uri.EscapeDataString(p.Value)));
	}

	public static class Application
	{
		public static string openedURL;
		public static object loadedLevel;

		public static void OpenURL(string url)
		{
			// Stores and prints the address instead of opening it in a browser as Unity does.
			openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		public static void LoadLevel(int index) => Load(index);
		public static void LoadLevel(string name) => Load(name);

		// Loading another scene destroys this one's objects.
		static void Load(object level)
		{
			loadedLevel = level;
			Console.WriteLine("LoadLevel: " + level);
			Engine.Clear();
		}
	}

	public static class Debug
	{
		public static string lastLog;

		public static void Log(object message)
		{
			lastLog = message.ToString();
			Console.WriteLine(lastLog);
		}

		public static void LogError(object message) => Log("Error: " + message);
	}

	public class WWW
	{
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is discarded here; in Unity it places the script under that path in the
		/// editor's component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}

	public class HideInInspector : Attribute { }
}
