/*
 * Stand-in for the Unity player's loop and a person's input: it registers the resources, loads a
 * scene, runs frames and carries out typed commands, and prints what the screen would show.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Game
{
	public static void Start(string aScene)
	{
		Assets.Register();
		Engine.levels.Clear();
		Engine.levels.Add(Scene.Build);
		Engine.Load(aScene == "CameraTest" ? Scene.BuildCameraTest : Scene.Build);
		Engine.Frame();
	}

	public static void Wait(float aSeconds)
	{
		// The Unity player paces its frames by the clock, but this loop runs them back to back,
		// one for each Engine.step of the requested seconds, whatever Time.timeScale is.
		for (float t = 0f; t < aSeconds; t += Engine.step)
		{
			Engine.Frame();
		}
	}

	/// <summary>Carries out one command; false when it is quit.</summary>
	public static bool Run(string aLine)
	{
		string[] words = aLine.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		string what = words.Length > 1 ? words[1] : string.Empty;
		GameObject named = GameObject.Find(what);
		switch (words[0])
		{
			case "press":
			case "release":
				Button button = named == null ? null : named.GetComponent<Button>();
				Action action = button == null ? null : words[0] == "press" ? button.press : button.release;
				if (button == null)
				{
					Console.WriteLine("There is no button " + what + " to " + words[0] + ".");
				}
				else if (action != null)
				{
					action();
				}
				break;
			case "type":
				UIInput input = named == null ? null : named.GetComponent<UIInput>();
				if (input == null)
				{
					Console.WriteLine("There is no input " + what + ".");
				}
				else
				{
					input.text = words.Length > 2 ? words[2] : string.Empty;
				}
				break;
			case "mouse":
				if (what == "up")
				{
					Input.mouseHeld = false;
					Input.mouseUp = true;
				}
				else
				{
					string[] xy = (what + " " + (words.Length > 2 ? words[2] : string.Empty)).Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Input.mousePosition = new Vector3(Number(xy[0]), Number(xy.Length > 1 ? xy[1] : "0"), 0);
					Input.mouseHeld = true;
				}
				break;
			case "key":
				KeyCode key;
				if (Enum.TryParse(what, true, out key))
				{
					Input.keysUp.Add(key);
				}
				else
				{
					Console.WriteLine("There is no key " + what + ".");
				}
				break;
			case "wait":
				Wait(Number(what));
				return true;
			case "show":
				foreach (GameObject go in Engine.Roots())
				{
					Show(go, string.Empty);
				}
				return true;
			case "quit":
				return false;
			default:
				Console.WriteLine("Commands: press NAME, release NAME, type NAME TEXT, mouse X Y, mouse up, key K, wait SECONDS, show, quit.");
				return true;
		}
		Engine.Frame();
		return true;
	}

	static float Number(string aText)
	{
		float value;
		return float.TryParse(aText, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
	}

	static void Show(GameObject go, string anIndent)
	{
		if (!go.activeSelf)
		{
			return;
		}
		string line = anIndent + go.name;
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel)
			{
				line += " \"" + ((UILabel)c).text + "\"";
			}
			else if (c is UISprite)
			{
				line += " [" + ((UISprite)c).spriteName + " " + ((UISprite)c).alpha.ToString("0.##", CultureInfo.InvariantCulture) + "]";
			}
			else if (c is ParticleSystem)
			{
				line += ((ParticleSystem)c).enableEmission ? " (emitting)" : " (not emitting)";
			}
			else if (c is AudioSource && ((AudioSource)c).clip != null)
			{
				line += " (sound " + ((AudioSource)c).clip.name + (((AudioSource)c).mute ? ", muted)" : ")");
			}
		}
		Console.WriteLine(line);
		for (int i = 0; i < go.transform.childCount; i++)
		{
			Show(go.transform.GetChild(i).gameObject, anIndent + "  ");
		}
	}
}
