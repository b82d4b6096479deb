/*
 * Runs one player's turn as a per-frame state machine. MakeTurn loads it with darts. Update then
 * goes through THROWCHECK, the human or AI aiming states and RELEASEDART, which spawns a flying
 * DartScript, and waits in REQUESTRESULT until GetDartResult scores the dart and returns to
 * THROWCHECK. The score is only lowered when the turn ends; until then pointsThisTurn collects the
 * turn's points and is subtracted from score for checks and suggestions. Three flags set in
 * GetDartResult (leg won, set won, no score) stop further darts and pick how THROWCHECK hands
 * control back to PlayerManager, which owns turn order.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// THROWCHECK starts at 1, so the default zero value of the enum matches no named state; NONE
	/// is the idle state between turns.
	/// </summary>
	public enum 	PlayerState { THROWCHECK = 1, THROWDART, AITHROWDELAY, THROWDARTAI, RELEASEDART, REQUESTRESULT, NONE };

	public string	playerName = string.Empty;

	// These data will be recorded for tournament statistical goals
	public 		int 	sets;
	public 		int 	legs;
	/// <summary>
	/// Points left at the start of the current turn; THROWCHECK lowers it only when a turn ends
	/// without a bust, and SetScore resets it for each new leg.
	/// </summary>
	public 		int 	score;
	public 		bool 	hasExtraDart;
	public 		int		playerID;
	public 		bool	winnerOfGame;
	public 		bool	startedLeg;
	/// <summary>
	/// Points scored by darts so far this turn; a busting dart is not added, and MakeTurn resets it
	/// to 0.
	/// </summary>
	public 		int		pointsThisTurn;
	public 		float	averagePoints;
	public 		int		totalPointsScored;
	public 		int		throwTurns;
	public 		int 	hundredDarts;
	public 		int 	hundredFortyDarts;
	public 		int 	hundredAndEightys;
	public 		int		highestCheckOut;
	public 		int 	legsWon;
	public 		int 	setsWon;

	// Arm
	public 		int		armTextureID = 1;

	// Dart
	public 		int 			dartMaterialID = 1;
	/// <summary>
	/// Random spread added to the aim target in RELEASEDART; each axis is scaled by the accuracy in
	/// use.
	/// </summary>
	private 	Vector3 		pThrowOffset = Vector3.zero;
	private 	Vector3 		pDartTarget = Vector3.zero;

	// Throw checks and control
	public 	  	int 	  		dartsToThrow = 3;
	public 		PlayerState 	playerState = PlayerState.NONE;
	/// <summary>
	/// Seconds the AI waits before each dart: MakeTurn sets 0.1 to 0.2 s, or 2 s for the opening
	/// throw of a set's first leg, and AITHROWDELAY refills it after each use.
	/// </summary>
	private 	float			AIPreThrowDelay = 0f;
	/// <summary>
	/// Copied from the arm's ReleaseDartTime at each throw and counted down in RELEASEDART, so the
	/// dart only appears once the arm animation reaches the release.
	/// </summary>
	private 	float			ReleaseDartDelay;

	public		bool			isAiController = true;

	// Darts
	private 	GameObject 				dartArrow;
	private 	List <GameObject> 	dartList;

	// Visual
	private 	bool		pUserReleasesDart;
	/// <summary>
	/// Set by GetDartResult when a dart finishes a leg; it stops further darts and is cleared in
	/// THROWCHECK after the leg is handed to PlayerManager.
	/// </summary>
	private		bool		pWonALegThisThrow;
	private		bool		pWonASetThisThrow;
	/// <summary>
	/// Set by GetDartResult on a bust; THROWCHECK then skips the score subtraction and clears it.
	/// </summary>
	private		bool		pNoScoreThisThrow;

	void 	Start ()
	{	
		// Initial Score
		SetScore (score);
	}	// * Start
	
	public 	void 	Update ()
	{
		// While paused no state changes and no timer runs down, since every countdown uses
		// Time.deltaTime inside this switch.
		if (GameData.paused == true)
		{
			return;
		}

		switch (playerState)
		{
			// Do nothing as player is not throwing
			case PlayerState.NONE:
			{
				break;
			}	// * NONE
			
			case PlayerState.THROWCHECK:
			{
				// Can the player throw?
				if (dartsToThrow > 0 &&
					pWonALegThisThrow == false &&
					pWonASetThisThrow == false &&
					pNoScoreThisThrow == false)
				{
					// Decremented before the dart flies, so from here on dartsToThrow means darts
					// left after this one.
					dartsToThrow -= 1;	// One dart less

					// USER throw?
					if (isAiController == false)
					{
						Scripts.interfaceScript.interfacePanelScript.PlayerButtons.SetActive (true);	// Show throw button
						playerState = PlayerState.THROWDART;	// Player commands throw
					}
					else
					{	// NO? The AI will loosely throw
						playerState = PlayerState.AITHROWDELAY;
					}

					// Get the WhatToThrow
					string[] checkOut = WhatToThrow.Get (score - pointsThisTurn).Split(',');
					Debug.Log (checkOut[checkOut.Length - 1]);

					// Show WhatToThrow as a checkout suggestion
					if (checkOut[checkOut.Length - 1].Contains ("Double") && dartsToThrow >= (checkOut.Length - 1))
					{
						// Workaround for Bull area
						if (checkOut[checkOut.Length - 1] == "Score_25_Double")
						{
							// The number part is left empty so this label builds as "Bull "
							// instead of "Double 25".
							checkOut[checkOut.Length - 1] = "Score__Bull";
						}

						if (checkOut.Length == 3)
						{
							string checkOut1 = checkOut[0].Split ('_')[2] + " " + checkOut[0].Split ('_')[1];
							string checkOut2 = checkOut[1].Split ('_')[2] + " " + checkOut[1].Split ('_')[1];
							string checkOut3 = checkOut[2].Split ('_')[2] + " " + checkOut[2].Split ('_')[1];

							Scripts.interfaceScript.interfacePanelScript.ShowCheckout (string.Empty, checkOut1 + " - " + checkOut2 + " - " + checkOut3, string.Empty);
						}
						if (checkOut.Length == 2)
						{
							string checkOut1 = checkOut[0].Split ('_')[2] + " " + checkOut[0].Split ('_')[1];
							string checkOut2 = checkOut[1].Split ('_')[2] + " " + checkOut[1].Split ('_')[1];

							Scripts.interfaceScript.interfacePanelScript.ShowCheckout (string.Empty, checkOut1 + " - " + checkOut2, string.Empty);
						}
						if (checkOut.Length == 1)
						{
							string checkOut1 = checkOut[0].Split ('_')[2] + " " + checkOut[0].Split ('_')[1];

							Scripts.interfaceScript.interfacePanelScript.ShowCheckout (string.Empty, checkOut1, string.Empty);
						}
					}
					else
					{
						Scripts.interfaceScript.interfacePanelScript.HideCheckout ();
					}

					// Update local score in the interface
					Scripts.interfaceScript.interfacePanelScript.PointsThisTurn.text = pointsThisTurn.ToString ();
				}
				else
				{
					// Reached when the darts run out or a leg, set or no-score flag ended the turn
					// early.
					playerState = PlayerState.NONE;		// Player out of action, pass turn to next player

					// No score? Means he busted
					if (pNoScoreThisThrow == false)
					{
						// Subtract the score for the next users
						score = score - pointsThisTurn;
						Scripts.interfaceScript.interfacePanelScript.SetScoreOfPlayer (playerID, score);
					}
						

					// Tournament Statistical phase goes here
					throwTurns += 1;
					if (pointsThisTurn == 180)
					{
						Scripts.gameManager.EnableDisco ();
					}
					totalPointsScored += pointsThisTurn;
					// Points per turn, e.g. 301 points over 4 turns gives 75.25.
					averagePoints = ((float)totalPointsScored / throwTurns);
					Scripts.interfaceScript.interfacePanelScript.PointsThisTurn.text = pointsThisTurn.ToString ();
					// The bands do not overlap: 100 to 139, 140 to 179, and exactly 180.
					if (pointsThisTurn >= 100 && pointsThisTurn < 140)
					{
						hundredDarts += 1;
					}
					if (pointsThisTurn >= 140 && pointsThisTurn < 180)
					{
						hundredFortyDarts += 1;
					}
					if (pointsThisTurn == 180)
					{
						hundredAndEightys += 1;
					}

					if (pointsThisTurn == 180 && isAiController == false)
					{
						GameData.UpdateAchievement ("180 Expert");
					}

					// Play applause sounds minor less than 140, well done more than or equal to 140
					if (pointsThisTurn >= 70 && pointsThisTurn < 140)
					{
						Scripts.audioManager.PlaySFX ("Applause1", 1f, 0);
					}

					if (pointsThisTurn >= 140)
					{
						Scripts.audioManager.PlaySFX ("Applause2", 1f, 0);
					}
					
					// A checkout is the total of the turn that finished the leg, so only such
					// turns can raise highestCheckOut.
					if (pWonALegThisThrow == true || pWonASetThisThrow == true)
					{
						if (pointsThisTurn > highestCheckOut)
						{
							highestCheckOut = pointsThisTurn;
						}

						if (pointsThisTurn == 170 && isAiController == false)
						{
							GameData.UpdateAchievement ("170 Checkout");
						}
					}

					Scripts.cameraScript.ZoomOutFromAimpoint ();

					// Ordinary end of turn: the queue moves to the next player and the turn total
					// is shown.
					if (pWonALegThisThrow == false &&
						pWonASetThisThrow == false &&
						pNoScoreThisThrow == false)
					{
						Scripts.playerManager.CurrentPlayerFinishesTurn ();
						Scripts.interfaceScript.interfacePanelScript.ShowPoints (pointsThisTurn);
					}

					// Calculate if the current player won a leg
					if (pWonALegThisThrow == true &&
						pWonASetThisThrow == false &&
						pNoScoreThisThrow == false)
					{
						// Only the leg branch runs: PlayerManager resets scores and rotates the
						// leg starter, and clearing the flag lets the next turn begin normally.
						legsWon += 1;
						Scripts.playerManager.CurrentPlayerWinsLeg ();
						Scripts.interfaceScript.interfacePanelScript.PutGameShotForPlayer (playerID);
						Scripts.interfaceScript.interfacePanelScript.ShowMessage ("Checkout!", playerName + " won a leg!");
						pWonALegThisThrow = false;
					}

					// When the winning leg also completes the set, GetDartResult has already
					// swapped the leg flag for the set flag, so only this branch runs.
					if (pWonALegThisThrow == false &&
						pWonASetThisThrow == true &&
						pNoScoreThisThrow == false)
					{
						setsWon += 1;
						Scripts.playerManager.CurrentPlayerWinsSet ();
						Scripts.interfaceScript.interfacePanelScript.PutSetShotForPlayer (playerID);
						Scripts.interfaceScript.interfacePanelScript.ShowMessage ("Checkout!", playerName + " won the set!");
						pWonASetThisThrow = false;
					}

					if (pWonALegThisThrow == false &&
						pWonASetThisThrow == false &&
						pNoScoreThisThrow == true)
					{
						// Bust: score was not reduced above, and play passes to the next player.
						Scripts.interfaceScript.interfacePanelScript.PutNoScoreForPlayer (playerID);
						Scripts.playerManager.CurrentPlayerFinishesTurn ();
						pNoScoreThisThrow = false;
					}

					// Reset player 1 aimpoint to be able to target numbers with a slow mouse move
					Scripts.gameManager.aimpoint.transform.position = new Vector3 (0f, 35f, 170f);
				}
				break;
			}	// * THROWCHECK

			// HUMAN
			case PlayerState.THROWDART:
			{
				// Can throw: Release
				if (pUserReleasesDart == true)
				{
					Scripts.interfaceScript.interfacePanelScript.ShowButtons ();
					Scripts.armScript.Throw ();
					pUserReleasesDart = false;
					ReleaseDartDelay = Scripts.armScript.ReleaseDartTime;
					playerState = PlayerState.RELEASEDART;
				}
				break;
			}	// * THROWDART
	
			// AI
			case PlayerState.AITHROWDELAY:
			{
				AIPreThrowDelay -= Time.deltaTime;
				if (AIPreThrowDelay <= 0f)
				{	// Handle delays a bit
					// Refilled now so the next AI dart of this turn waits 0.1 to 0.2 s.
					AIPreThrowDelay = 0.1f + Random.Range (0f, 0.1f);
					playerState = PlayerState.THROWDARTAI;
				}
				break;
			}	// * AITHROWDELAY

			case PlayerState.THROWDARTAI:
			{
				// The AI aims at the first entry of the suggested route. It finds the scene object
				// of that name and uses its collider's centre; the random spread is added later in
				// RELEASEDART.
				string[] checkOut = WhatToThrow.Get (score - pointsThisTurn).Split(',');
				Debug.Log ("AI THROWS AT: " + checkOut[0]);
				Scripts.gameManager.aimpoint.transform.position = GameObject.Find (checkOut[0]).GetComponent <Collider>().bounds.center;
				Scripts.armScript.Throw ();
				ReleaseDartDelay = Scripts.armScript.ReleaseDartTime;
				playerState = PlayerState.RELEASEDART;
				break;
			}	// * THROWDARTAI

			// WAITS FOR ARM TO SHOW BEGINNING OF THROW ANIMATION
			case PlayerState.RELEASEDART:
			{
				ReleaseDartDelay -= Time.deltaTime;
				if (ReleaseDartDelay <= 0f)
				{	// Finish dart throw
					// Update UI Darts Available
					Scripts.interfaceScript.interfacePanelScript.SetDartsOfPlayer (dartsToThrow);
					Scripts.armScript.HideDart ();

					// Play dart sound
					Scripts.audioManager.PlaySFX ("ThrowDart", 1f, 0).pitch = 0.7f + Random.Range (0f, 0.5f);

					if (isAiController == false)
					{
						GameData.UpdateAchievement ("My First Dart");
					}

					// Get a target
					float accuracy = Scripts.aimpointScript.Accuracy;

					if (isAiController == true)
					{	// AI Target
						pDartTarget = Scripts.gameManager.aimpoint.transform.position;

						// If not tournament, use the game difficulty
						if (GameData.gameType != GameData.GameType.TOURNAMENT)
						{
							// Smaller accuracy gives a tighter spread, because the offsets are ±10
							// × accuracy per axis: Easy strays up to ±10 and Extreme up to ±1.5. A
							// difficulty not listed keeps the aimpoint's value.
							switch (GameData.gameDifficulty)
							{
								case "Easy":
									accuracy = 1f;
								break;
							case "Medium":
								accuracy = 0.5f;
								break;
							case "Hard":
								accuracy = 0.25f;
								break;
							case "Extreme":
								accuracy = 0.15f;
								break;
							}
						}
						else
						{	// Is tournament mode
							// Same table as above, keyed on the tournament difficulty instead.
							switch (GameData.tournamentDifficulty)
							{
							case "Easy":
								accuracy = 1f;
								break;
							case "Medium":
								accuracy = 0.5f;
								break;
							case "Hard":
								accuracy = 0.25f;
								break;
							case "Extreme":
								accuracy = 0.15f;
								break;
							}
						}
						pThrowOffset = new Vector3 (Random.Range (-10f, 10f) * accuracy, Random.Range (-10f, 10f) * accuracy, 0);
						
					}	// * End AI
					else
					{	// User Target
						pDartTarget = Scripts.gameManager.aimpoint.transform.position;
						pThrowOffset = new Vector3 (Random.Range (-10f, 10f) * accuracy, Random.Range (-10f, 10f) * accuracy, 0);
					}	// * Human

					// Great Dart Part ^_^ This is the actual dart that will fly to its target
					dartArrow 	= (GameObject) Instantiate (Resources.Load ("Prefabs/Dart_Prefab", typeof (GameObject)));
					dartArrow.AddComponent <DartScript> ().Init (Scripts.armScript.dart.transform.position, Scripts.armScript.dart.transform.rotation,
						pDartTarget + pThrowOffset, 0.35f, 80f + UnityEngine.Random.Range(0f, 30f), this);		// Done
					// Kept so DeleteDarts can remove the darts thrown since the last MakeTurn.
					dartList.Add (dartArrow);

					playerState = PlayerController.PlayerState.REQUESTRESULT;				// Assign next state
				}
			
				break;
			}	// * RELEASEDART

			// WAITS FOR DART TO HIT BOARD
			case PlayerState.REQUESTRESULT:
			{
				// Nothing happens here; only GetDartResult moves the state back to THROWCHECK.
				break;
			}	// * REQUESTRESULT
		}
	}	// * Update

	/// <summary>
	/// Starts a turn with the given number of darts. Points, the dart list and the extra-dart flag
	/// are reset, and Update takes over at THROWCHECK.
	/// </summary>
	public 	void	MakeTurn (int aDartsToThrow)
	{
		dartsToThrow = aDartsToThrow;

		// Update UI Darts Available
		Scripts.interfaceScript.interfacePanelScript.SetDartsOfPlayer (dartsToThrow);
		Scripts.interfaceScript.interfacePanelScript.PointsThisTurn.text = string.Empty;

		playerState = PlayerState.THROWCHECK;
		hasExtraDart = false;

		// Initial delay before throwing
		AIPreThrowDelay = 0.1f + UnityEngine.Random.Range (0f, 0.1f);

		// The opening message shows once per leg: LegStarted marks every player as started, and
		// ResetPlayerLegs clears the mark at a new set.
		if (Scripts.playerManager.IsPlayingTheFirstLegOfSet () == true && startedLeg == false)
		{
			Scripts.interfaceScript.interfacePanelScript.ShowMessage ("Game On!", playerName + " to throw first");
			Scripts.playerManager.LegStarted ();
			if (isAiController == true)
			{
				// The opening AI throw waits 2 s instead of 0.1 to 0.2 s.
				AIPreThrowDelay = 2f;
			}
		}

		// Show this message always
		Scripts.interfaceScript.interfacePanelScript.SetTurnOfPlayer (playerID);

		// Reset Averages
		pointsThisTurn = 0;

		// Reset Dart list
		dartList = new List<GameObject> ();
	}	// * MakeTurn

	// A dart has reached its target, see what has happened
	public 	void	GetDartResult (int aScore, bool aDouble)
	{
		Debug.Log ("Dart scored! " + aScore + " points");

		if (aScore == 20 &&
			aDouble == true &&
			isAiController == false)
		{
			GameData.UpdateAchievement ("Double 10 Maniac");
		}

		if (aScore == 50 &&
			aDouble == true &&
			isAiController == false)
		{
			GameData.UpdateAchievement ("Hit The Bull");
		}
		
		if (aScore == 60 &&
			isAiController == false)
		{
			GameData.UpdateAchievement ("20 Triple 20");
		}
		
		// Remaining after this dart: score minus points already thrown this turn minus this dart.
		// Example: score 40, nothing thrown yet, a double scoring 40 gives 0 and wins the leg;
		// score 40 with 20 already thrown and a dart of 19 leaves 1 and is a bust.
		int pointsLeft = score - pointsThisTurn;
		pointsLeft = pointsLeft - aScore;

		// CHECK FOR LEG WIN
		// If points left from target is 0, means current player won the leg
		if (pointsLeft == 0 &&
			aDouble == true)
		{
			legs += 1;
			pWonALegThisThrow = true;
			Scripts.interfaceScript.interfacePanelScript.SetLegsOfPlayer (playerID, legs);
		}
		// CHECK FOR NO SCORES (DARTS WITHOUT POINTS)
		else if (pointsLeft <= 1)
		{
			pNoScoreThisThrow = true;
			if (isAiController == false)
			{
				GameData.UpdateAchievement ("Score No Score");
			}
		}

		// This parts checks for SET win
		if (legs == GameData.gameTargetLegs && GameData.gameType != GameData.GameType.TOURNAMENT ||
			legs == GameData.tournamentTargetLegs && GameData.gameType == GameData.GameType.TOURNAMENT)
		{
			legs = 0;
			sets += 1;
			pWonALegThisThrow = false;
			pWonASetThisThrow = true;
			Scripts.interfaceScript.interfacePanelScript.SetLegsOfPlayer (playerID, legs);
			Scripts.interfaceScript.interfacePanelScript.SetSetsOfPlayer (playerID, sets);
			if (sets == GameData.gameTargetSets && GameData.gameType != GameData.GameType.TOURNAMENT ||
				sets == GameData.tournamentTargetSets && GameData.gameType == GameData.GameType.TOURNAMENT)
			{
				// HasAPlayerWonTheMatch and IsPlayerTheWinner read this flag.
				winnerOfGame = true;
			}
		}
		
		// Finish UI update
		Scripts.interfaceScript.interfacePanelScript.SetScoreOfPlayer (playerID, score);
		
		// For final display, add the point
		if (pNoScoreThisThrow == false)
		{
			// A busting dart's points are left out, while darts before it this turn keep theirs.
			pointsThisTurn += aScore;
		}

		// State has finished, proceed to throwing a new dart or pass turn.
		playerState = PlayerState.THROWCHECK;
		Scripts.armScript.Idle ();
	}	// * GetDartResult

	public 	void	SetScore (int aScore)
	{
		score = aScore;
		Scripts.interfaceScript.interfacePanelScript.SetScoreOfPlayer (playerID, score);
	}	// * SetScore

	public 	void	SetLegs (int aLegs)
	{
		legs = aLegs;
		Scripts.interfaceScript.interfacePanelScript.SetLegsOfPlayer (playerID, legs);
	}	// * SetLegs

	/// <summary>
	/// Reached through PlayerManager for the human player; it hides the aimpoint and throw buttons,
	/// and the throw itself starts on the next Update in THROWDART.
	/// </summary>
	public 	void	ReleaseDart ()
	{
		pUserReleasesDart = true;
		Scripts.gameManager.aimpoint.SetActive (false);
		Scripts.interfaceScript.interfacePanelScript.PlayerButtons.SetActive (false);
	}	// * ReleaseDart

	/// <summary>
	/// Destroys the darts spawned since the last MakeTurn; the list is null before the first turn.
	/// </summary>
	public 	void	DeleteDarts ()
	{
		if (dartList != null)
		{	// Find previous darts
			foreach (GameObject i in dartList)
			{	// Destroy!
				GameObject.Destroy (i);
			}
		}
	}	// * DeleteDarts
}	// * PlayerController
