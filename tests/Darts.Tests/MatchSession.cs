using System;
using UnityEngine;

/// <summary>A session that sets up a match through the menu and throws darts through the throw button.</summary>
public abstract class MatchSession : Session
{
	static readonly int[] Numbers = { 20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5 };

	/// <summary>From the menu: the mode's button, the setup presses, Play, then until the first turn.</summary>
	protected void Play(string aModeButton, params string[] aSetup)
	{
		Run("wait 2", "press " + aModeButton);
		Run(aSetup);
		Run("press SetupMatchPlayButton");
		WaitFor(() => Scripts.gameManager != null && Scripts.gameManager.gameState == GameManager.GameState.PLAYERTURN, 10);
	}

	protected void WaitFor(Func<bool> aCondition, float aSeconds)
	{
		for (float t = 0; t < aSeconds && !aCondition(); t += Engine.step)
		{
			Engine.Frame();
		}
		Xunit.Assert.True(aCondition(), "waited " + aSeconds + " s in vain");
	}

	protected PlayerController Current
	{
		get { return Scripts.playerManager.players[0]; }
	}

	/// <summary>
	/// Throws the current person's next dart at a point of the board's face (centimetres from the bull,
	/// y up) with a steady hand, and returns the score that it logs.
	/// </summary>
	protected int Throw(float x, float y)
	{
		WaitFor(() => GameObject.Find("ThrowButton") != null && Current.playerState == PlayerController.PlayerState.THROWDART, 20);
		PlayerController thrower = Current;
		int before = log.ToString().Split("Dart scored!").Length;
		Run("press ThrowButton", "wait 0.3", "release ThrowButton");
		Scripts.gameManager.aimpoint.transform.position = Scripts.gameManager.dartBoard.transform.position + new Vector3(x, y, 0);
		Scripts.aimpointScript.Accuracy = 0f;
		WaitFor(() => log.ToString().Split("Dart scored!").Length > before, 5);
		Engine.Frame();
		string[] parts = log.ToString().Split("Dart scored! ");
		return int.Parse(parts[parts.Length - 1].Split(' ')[0]);
	}

	/// <summary>Throws at the middle of a number's segment at that distance from the bull.</summary>
	protected int Throw(int aNumber, float aRadius)
	{
		float a = (90f - 18f * System.Array.IndexOf(Numbers, aNumber)) * MathF.PI / 180f;
		return Throw(aRadius * MathF.Cos(a), aRadius * MathF.Sin(a));
	}

	/// <summary>The score of a point of the board's face, from a standard board's layout.</summary>
	protected static int Segment(float x, float y)
	{
		float r = MathF.Sqrt(x * x + y * y);
		int number = Numbers[(int)MathF.Floor(((99f - MathF.Atan2(y, x) * 180f / MathF.PI) % 360f + 360f) % 360f / 18f)];
		return r < 0.635f ? 50 : r < 1.59f ? 25 : r < 9.9f ? number : r < 10.7f ? 3 * number : r < 16.2f ? number : r < 17f ? 2 * number : 0;
	}
}
