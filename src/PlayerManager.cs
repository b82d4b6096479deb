/*
 * Keeps the player queue and rotates turns: players[0] is always the one throwing, and a finished
 * turn moves that player to the back. A won leg or set rebuilds the queue from its own starter
 * list, so the opening thrower rotates separately for legs and for sets. It also creates human and
 * AI players, resets scores and legs between legs and sets, and answers match-state questions from
 * the players' fields. Awake registers it in Scripts.playerManager, which is how PlayerController
 * reaches it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour
{
	public 	List <PlayerController> 	players = null;

	// This player list stores turns of legs and sets for next throw starter
	public 	List <PlayerController>	playerLegStarter = null;
	public 	List <PlayerController>	playerSetStarter = null;

	private void	Awake ()
	{
		Scripts.playerManager = this;
	}	// * Awake

	/// <summary>
	/// AddPlayer calls this itself while players is null, so the lists exist before the first
	/// player is added.
	/// </summary>
	public	void	SetupPlayerData ()
	{
		players 			= new List <PlayerController> ();
		playerLegStarter 	= new List <PlayerController> (); 
		playerSetStarter 	= new List <PlayerController> ();
	}	// * SetupPlayerData

	// Adds a player or a computerized AI player
	public 	void 	AddPlayer (string aName, string aType)
	{
		// It is possible to have local players
		if (players == null)
		{
			SetupPlayerData ();
		}

		GameObject newPlayer = new GameObject ();
		newPlayer.transform.parent = this.transform;
		PlayerController newPlayerController = newPlayer.AddComponent <PlayerController> ();

		// Starting score
		if (GameData.gameType == GameData.GameType.TOURNAMENT)
		{	// Tournament
			newPlayerController.score = GameData.tournamentTargetPoints;
		}
		else
		{	// Normal mode
			newPlayerController.score = GameData.gameTargetPoints;
		}

		players.Add (newPlayerController);
		playerLegStarter.Add (newPlayerController);
		playerSetStarter.Add (newPlayerController);

		newPlayer.name = "PLAYER" + aType + players.Count.ToString ();
		// IDs are 1-based in joining order, taken from the count after Add.
		newPlayerController.playerID = players.Count;

		// Any type other than "PLAYER" makes an AI player.
		if (aType == "PLAYER")
		{
			newPlayerController.isAiController = false;

			// Add player stuff
			newPlayerController.armTextureID 	= GameData.playerArmTexture;
			newPlayerController.dartMaterialID 	= GameData.playerDartFlight;
		}
		else
		{	//AI
			// Random arm texture
			newPlayerController.armTextureID 	= UnityEngine.Random.Range (0, 3);		// (0, N+1)

			// Random dart flight
			newPlayerController.dartMaterialID 	= UnityEngine.Random.Range (1, 8);		// (1, N+1)
		}

		newPlayerController.playerName = aName;
	}	// * AddPlayer

	// Sets the players scores back to the target points (sets are not reset)
	public 	void	ResetPlayerScores ()
	{
		if (GameData.gameType != GameData.GameType.TOURNAMENT)
		{
			foreach (PlayerController i in players)
			{
				i.SetScore (GameData.gameTargetPoints);
			}
		}
		else
		{	// Let's set the player score with the Tournament Settings
			foreach (PlayerController i in players)
			{
				i.SetScore (GameData.tournamentTargetPoints);
			}
		}
	}	//* ResetPlayerScores

	// Start a new leg
	public 	void ResetPlayerLegs ()
	{
		foreach (PlayerController i in players)
		{
			i.SetLegs (0);
			i.startedLeg = false;
		}
	}	// * ResetPlayerLegs

	public	void	LegStarted ()
	{
		foreach (PlayerController i in players)
		{
			i.startedLeg = true;
		}
	}	// LegStarted

	public 	void 	CurrentPlayerMakeTurn ()
	{
		// The current player is always at index 0.
		players [0].MakeTurn (3);
	}	// * CurrentPlayerMakeTurn

	public	void	CurrentPlayerFinishesTurn ()
	{
		// Current player finished its throw, send it to back of the queue
		PlayerController tempPlayer = players [0];
		// Moves the current player to the back, e.g. [A,B,C] becomes [B,C,A].
		players.Remove (players [0]);
		players.Add (tempPlayer);

		// Get players finish
		Scripts.gameManager.PlayerTurnFinished (2f);
	}	// * CurrentPlayerFinishesTurn

	public 	bool 	HasAPlayerWonTheMatch ()
	{
		foreach (PlayerController pController in players)
		{
			if (pController.winnerOfGame == true)
				return true;
		}
		return false;
	}

	// CurrentPlayerWinsLeg initializes the next leg with target points as the score
	public 	void	CurrentPlayerWinsLeg ()
	{
		ResetPlayerScores ();				// Reset player scores (player not winner of the set will receive a score equal to target points)

		// With two players, leg starters [A,B] become [B,A] and the queue is copied from them, so
		// B opens the next leg whoever won.
		PlayerController temp = playerLegStarter [0];
		playerLegStarter.Remove (playerLegStarter [0]);
		playerLegStarter.Add (temp);

		players = new List <PlayerController> ();
		foreach (PlayerController i in playerLegStarter)
		{
			players.Add (i);
		}

		Scripts.gameManager.PlayerTurnFinished (4f);
		Debug.Log ("The starter of this LEG was: " + temp.playerName + ". Now player " + players [0] + " starts the next LEG");
	}	// * CurrentPlayerWinsLeg

	// CurrentPlayerWinsSet engages the next set with target points as the score
	public 	void	CurrentPlayerWinsSet ()
	{
		ResetPlayerScores ();				// Reset player scores (player not winner of the set will receive a score equal to target points)
		// Only the set starter list rotates here; the leg starter list keeps its order.
		ResetPlayerLegs ();					// Reset player legs (for the next set)

		PlayerController temp = playerSetStarter [0];
		playerSetStarter.Remove (playerSetStarter [0]);
		playerSetStarter.Add (temp);

		players = new List <PlayerController> ();
		foreach (PlayerController i in playerSetStarter)
		{
			players.Add (i);
		}

		Scripts.gameManager.PlayerTurnFinished (4f);
		Debug.Log ("The starter of this SET was: " + temp.playerName + ". Now player " + players [0] + " starts the next SET");
	}	// * CurrentPlayerWinsSet

	// For the human player to throw the dart
	public 	void	ReleaseDartCurrentPlayer ()
	{
		players [0].ReleaseDart ();
	}	// * ReleaseDartCurrentPlayer

	public 	void 	DeleteAllPlayersDarts ()
	{
		foreach(PlayerController i in players)
		{
			i.DeleteDarts ();
		}
	}	// * DeleteAllPlayersDarts

	public 	bool 	IsPlayingTheFirstLegOfSet ()
	{
		// True when no player has a leg, which holds at the start of every set because legs return
		// to 0 on a set win.
		foreach (PlayerController pController in players)
		{
			if (pController.legs > 0)
				return false;
		}
		return true;
	}	// * IsPlayingTheFirstLegOfSet

	public	bool	IsPlayerTheWinner ()
	{
		foreach (PlayerController pController in players)
		{
			// Only human winners count; an AI winning the match returns false.
			if (pController.isAiController == false &&
				pController.winnerOfGame == true)
			{
				return true;
			}
		}
		return false;
	}
}	// * PlayerManager
