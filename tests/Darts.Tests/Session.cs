using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the program as a new user starts it: its own preferences file, the game's static data
/// as a fresh process has it, scene 0 built by the player, and what it prints kept in Log.
/// </summary>
public abstract class Session : IDisposable
{
	static readonly Type[] StaticTypes = { typeof(GameData), typeof(Scripts), typeof(UnityEngine.Time), typeof(UnityEngine.Input) };
	static readonly List<KeyValuePair<FieldInfo, object>> Fresh = new List<KeyValuePair<FieldInfo, object>>();
	readonly TextWriter console = Console.Out;
	protected readonly string prefs = Path.GetTempFileName();
	protected StringWriter log = new StringWriter();

	static Session()
	{
		foreach (Type t in StaticTypes)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsLiteral && !f.IsInitOnly)
				{
					Fresh.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
				}
			}
		}
	}

	protected Session()
	{
		File.Delete(prefs);
		Console.SetOut(log);
		Start();
	}

	/// <summary>Starts the program again on the same preferences file, as a new process would.</summary>
	protected void Start(string aScene = "")
	{
		foreach (KeyValuePair<FieldInfo, object> pair in Fresh)
		{
			pair.Key.SetValue(null, pair.Value);
		}
		UnityEngine.Input.keysUp.Clear();
		Assert.DoesNotContain("Exception", log.ToString());
		log.GetStringBuilder().Clear();
		PlayerPrefs.Open(prefs);
		Game.Start(aScene);
	}

	protected void Run(params string[] aLines)
	{
		foreach (string line in aLines)
		{
			Game.Run(line);
		}
	}

	protected string Show()
	{
		StringWriter before = log;
		log = new StringWriter();
		Console.SetOut(log);
		Game.Run("show");
		string shown = log.ToString();
		log = before;
		Console.SetOut(log);
		return shown;
	}

	protected static UILabel Label(string aName)
	{
		return GameObject.Find(aName).GetComponent<UILabel>();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
