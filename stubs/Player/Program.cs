/*
 * Stand-in for the Unity player's start: points the preferences at their file (DARTS_PREFS, or
 * prefs.txt here), loads scene 0 (or the camera test scene when started with "CameraTest") and reads
 * commands from standard input, one a line.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.Open(Environment.GetEnvironmentVariable("DARTS_PREFS") ?? "prefs.txt");
		Game.Start(args.Length > 0 ? args[0] : string.Empty);
		string line;
		while ((line = Console.ReadLine()) != null && Game.Run(line))
		{
		}
	}
}
