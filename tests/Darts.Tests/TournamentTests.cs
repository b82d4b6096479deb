/*
 * Plays tournaments through the menus using MatchSession's Throw and WaitFor, and checks the
 * bracket data in GameData. WinNextMatch is the shared step: it starts the next match, checks the
 * round's title, difficulty, format and opponent, throws both legs, and returns to the tournament
 * menu. The other tests cover a 180, a lost match, advancing pairs without the UI, and dragging
 * the bracket.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TournamentTests : MatchSession
{
	/// <summary>
	/// These are the second arguments passed to Throw in the sequences below.
	/// </summary>
	const float Triple = 10.3f, Double = 16.6f;

	/// <summary>Next Match from the tournament menu, the round's rules checked, and both legs won.</summary>
	void WinNextMatch(string aRound, string aDifficulty, int aPoints)
	{
		Run("press TournamentNextMatchButton");
		// The match may not be ready right after the press, so the checks wait until a game
		// manager exists and it is the player's turn.
		WaitFor(() => Scripts.gameManager != null && Scripts.gameManager.gameState == GameManager.GameState.PLAYERTURN, 10);
		Assert.Equal("Tournament Match - " + aRound, Label("TextGame").text);
		Assert.Equal(aDifficulty, GameData.tournamentDifficulty);
		Assert.Equal("1 Sets, 2 Legs", Label("TextGameMode").text);
		Assert.Equal(GameData.tournamentCurrentCPU, Scripts.playerManager.players[1].playerName);
		for (int leg = 0; leg < 2; leg++)
		{
			Assert.Equal(aPoints, Scripts.playerManager.players.Find(p => !p.isAiController).score);
			// aPoints / 180 is 1 for 301 and 2 for 501. That many rounds of three Throw(20,
			// Triple) come before a three-throw finish that depends on aPoints.
			for (int i = 0; i < aPoints / 180; i++)
			{
				Throw(20, Triple);
				Throw(20, Triple);
				Throw(20, Triple);
			}
			Throw(20, Triple);
			Throw(aPoints == 301 ? 7 : 19, Triple);
			Throw(aPoints == 301 ? 20 : 12, Double);
		}
		WaitFor(() => GameObject.Find("GameOverBackToTournamentMenuButton") != null, 10);
		Run("press GameOverBackToTournamentMenuButton", "wait 2");
	}

	[Fact]
	public void ThePlayerWinsEveryRoundToBecomeTheWinner()
	{
		Run("wait 2", "press TournamentButton", "press TournamentNewTournamentButton");
		Assert.Contains(GameData.playerName, GameData.tournamentBest16);
		int seat = GameData.tournamentBest16.IndexOf(GameData.playerName);
		// XOR with 1 gives the other seat of the same pair, for example 4 and 5 or 7 and 6, and
		// that seat must hold the first CPU opponent.
		string neighbour = GameData.tournamentBest16[seat ^ 1];
		Assert.Equal(neighbour, GameData.tournamentCurrentCPU);
		WinNextMatch("Best 16", "Easy", 301);
		// The winner of seat s moves to slot s / 2 of the Best 8, so seat 5 goes to slot 2.
		Assert.Equal(GameData.playerName, GameData.tournamentBest8[seat / 2]);
		// Split yields three pieces when the name appears twice in the dump.
		Assert.Equal(3, Show().Split("Name \"" + GameData.playerName + "\"").Length);
		WinNextMatch("Quarter Final", "Medium", 301);
		WinNextMatch("Semi Final", "Hard", 501);
		WinNextMatch("Final", "Extreme", 501);
		Assert.Equal(GameData.playerName, GameData.tournamentWinner);
		Assert.NotNull(GameObject.Find("Winner(Clone)"));
		Assert.NotNull(GameObject.Find("TournamentNewTournamentButton"));
		Assert.Contains("_achievementTournament WinnerProgress\t1", File.ReadAllText(prefs));
	}

	[Fact]
	public void TheDiscoLightsComeOnAfterA180()
	{
		Run("wait 2", "press TournamentButton", "press TournamentNewTournamentButton", "press TournamentNextMatchButton");
		Throw(20, Triple);
		Throw(20, Triple);
		Throw(20, Triple);
		Assert.Contains("Light1 (emitting)", Show());
		Run("wait 2.5");
		Assert.Contains("Light1 (not emitting)", Show());
	}

	[Fact]
	public void ALostMatchKeepsTheRoundAndTheBracketIsThereAfterARestart()
	{
		Run("wait 2", "press TournamentButton", "press TournamentNewTournamentButton", "press TournamentNextMatchButton");
		WaitFor(() => Scripts.playerManager != null && Scripts.playerManager.players != null, 10);
		// The CPU is marked as the game's winner before the throws, so the match ends with the
		// player losing.
		Scripts.playerManager.players[1].winnerOfGame = true;
		Throw(0, 30);
		Throw(0, 30);
		Throw(0, 30);
		WaitFor(() => GameObject.Find("GameOverBackToTournamentMenuButton") != null, 10);
		Assert.NotNull(GameObject.Find("DartsLoser"));
		Run("press GameOverBackToTournamentMenuButton", "wait 2");
		// The first Best 8 slot is still empty after the loss.
		Assert.Equal(string.Empty, GameData.tournamentBest8[0]);
		string[] bracket = GameData.tournamentBest16.ToArray();
		Start();
		Run("wait 2", "press TournamentButton");
		Assert.Equal(bracket, GameData.tournamentBest16.ToArray());
		Assert.NotNull(GameObject.Find("TournamentNextMatchButton"));
		Assert.Equal("Easy", GameData.tournamentDifficulty);
		Run("press TournamentBackButton");
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}

	[Fact]
	public void OtherPairsSendOneOfTheirTwoOn()
	{
		// Calls GameData directly, without the menus. Each pair holding the player must send the
		// player on, and any other pair must send one of its two.
		GameData.CreateNewTournamentData();
		GameData.UpdateToBest8TournamentData();
		for (int i = 0; i < 16; i += 2)
		{
			string next = GameData.tournamentBest8[i / 2];
			bool playersPair = GameData.tournamentBest16[i] == GameData.playerName || GameData.tournamentBest16[i + 1] == GameData.playerName;
			Assert.True(playersPair ? next == GameData.playerName : next == GameData.tournamentBest16[i] || next == GameData.tournamentBest16[i + 1]);
		}
	}

	[Fact]
	public void DraggingWithTheMouseMovesTheBracket()
	{
		Run("wait 2", "press TournamentButton", "press TournamentNewTournamentButton", "wait 1");
		UIAnchor center = GameObject.Find("Center").GetComponent<UIAnchor>();
		Vector2 before = center.pixelOffset;
		// The mouse moves 100 pixels right while held down, and the anchor's offset must grow by
		// more than 50.
		Run("mouse 600 300", "mouse 650 300", "mouse 700 300", "mouse up", "wait 1");
		Assert.True(center.pixelOffset.x > before.x + 50);
	}
}
