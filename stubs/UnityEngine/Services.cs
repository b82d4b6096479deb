/*
 * Stand-in for the Unity engine's services: Time, Input, Screen, PlayerPrefs (kept in a plain text
 * file), Resources (what the player registered), Application, Debug and the attributes that the
 * scripts carry.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		M = 109
	}

	public enum TouchPhase
	{
		Began = 0
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>The player sets what the mouse and keys do; a release counts for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static bool mouseUp;
		public static List<KeyCode> keysUp = new List<KeyCode>();
		public static bool simulateMouseWithTouches;
		public static int touchCount;

		public static bool GetMouseButton(int aButton)
		{
			return aButton == 0 && mouseHeld;
		}

		public static bool GetMouseButtonUp(int aButton)
		{
			return aButton == 0 && mouseUp;
		}

		public static bool GetKeyUp(KeyCode aKey)
		{
			return keysUp.Contains(aKey);
		}

		public static Touch GetTouch(int anIndex)
		{
			return new Touch();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		static string path = "prefs.txt";
		static Dictionary<string, string> values;

		/// <summary>Points the preferences at a file and reads what it holds.</summary>
		public static void Open(string aPath)
		{
			path = aPath;
			values = new Dictionary<string, string>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
					{
						values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					Open(path);
				}
				return values;
			}
		}

		public static int GetInt(string aKey)
		{
			int value;
			return Values.ContainsKey(aKey) && int.TryParse(Values[aKey], out value) ? value : 0;
		}

		public static string GetString(string aKey)
		{
			return Values.ContainsKey(aKey) ? Values[aKey] : string.Empty;
		}

		public static void SetInt(string aKey, int aValue)
		{
			Values[aKey] = aValue.ToString();
		}

		public static void SetString(string aKey, string aValue)
		{
			Values[aKey] = aValue.Replace('\n', ' ');
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string aPath, Object anAsset)
		{
			assets[aPath] = anAsset;
		}

		public static Object Load(string aPath)
		{
			return assets.ContainsKey(aPath) ? assets[aPath] : null;
		}

		public static Object Load(string aPath, Type aType)
		{
			Object asset = Load(aPath);
			return aType.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class Application
	{
		/// <summary>The scene is thrown away after this frame and built again from the level's builder.</summary>
		public static void LoadLevel(int aLevel)
		{
			Engine.pendingLevel = aLevel;
		}

		/// <summary>Prints the script that the hosting web page would run.</summary>
		public static void ExternalEval(string aScript)
		{
			Console.WriteLine("ExternalEval: " + aScript);
		}
	}

	public static class Debug
	{
		public static void Log(object aMessage)
		{
			Console.WriteLine(aMessage);
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type aType)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string aMenu)
		{
		}
	}
}
