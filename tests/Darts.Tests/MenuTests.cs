/*
 * Drives the darts menus through Session's scripted commands and checks what the scene shows, what
 * is logged and what lands in the preferences file. Each test begins on an empty preferences file
 * that the Session constructor has already started. Calling Start again mimics a later launch on
 * the same file, which is how values kept across runs are checked.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
	[Fact]
	public void FirstStartCreatesTheSaveAndCountsEachPlay()
	{
		Run("wait 2");
		Assert.Contains("Number of plays: 1", log.ToString());
		// The preferences file holds one key and value per line, separated by a tab, so the save
		// marker and its version can be matched as plain text.
		Assert.Contains("_isSaveDataPresent\t1.5.2", File.ReadAllText(prefs));
		string shown = Show();
		Assert.Contains("MenuPanel", shown);
		Assert.Contains("DartBoard_Prefab(Clone)", shown);
		Assert.Contains("(sound MenuMusic)", shown);
		// The second Start reuses the same preferences file and clears log, so a count of 2 can
		// only come from the count saved by the first run.
		Start();
		Assert.Contains("Number of plays: 2", log.ToString());
	}

	[Fact]
	public void ASaveOfAnotherVersionIsWrittenAnew()
	{
		// This save is marked with another version and holds odd values. After Start the play
		// count is back to 1 and the target points are back to 301, so the old values are dropped
		// rather than carried over.
		File.WriteAllLines(prefs, new[] { "_isSaveDataPresent\t1.0", "_numberOfPlays\t7", "_gameTargetPoints\t999" });
		Start();
		Assert.Contains("Number of plays: 1", log.ToString());
		Assert.Contains("_gameTargetPoints\t301", File.ReadAllText(prefs));
		Assert.Contains("_isSaveDataPresent\t1.5.2", File.ReadAllText(prefs));
	}

	[Fact]
	public void SetupTitlesEachModeAndHidesDifficultyWithoutACpu()
	{
		Run("wait 2", "press PracticeButton");
		Assert.Equal("Practice", Label("GameModeText").text);
		// The difficulty controls are absent in Practice and Two Player and appear only in Single
		// Match.
		Assert.Null(GameObject.Find("DifficultyRoot"));
		Run("press SetupMatchBackButton", "press TwoPlayerButton");
		Assert.Equal("Two Player", Label("GameModeText").text);
		Assert.Null(GameObject.Find("DifficultyTitle"));
		Run("press SetupMatchBackButton", "press SingleMatchButton");
		Assert.Equal("Single Match", Label("GameModeText").text);
		Assert.NotNull(GameObject.Find("DifficultyRoot"));
		Run("press SetupMatchBackButton");
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}

	[Fact]
	public void SetupStepsStopAtTheirBoundsAndAreBackAfterARestart()
	{
		Run("wait 2", "press SingleMatchButton");
		// From the default of 301, one press gives 170 and the second press shows it stays there.
		// Three plus presses later end at 701.
		Run("press PointsMinButton", "press PointsMinButton");
		Assert.Equal("Points: 170", Label("PointsText").text);
		Run("press PointsPlusButton");
		Assert.Equal("Points: 301", Label("PointsText").text);
		Run("press PointsPlusButton", "press PointsPlusButton", "press PointsPlusButton");
		Assert.Equal("Points: 701", Label("PointsText").text);
		Run("press LegsMinButton", "press LegsMinButton");
		Assert.Equal("Legs: 1", Label("LegsText").text);
		// Twenty presses each stop legs at 20 and sets at 10.
		for (int i = 0; i < 20; i++)
		{
			Run("press LegsPlusButton", "press SetsPlusButton");
		}
		Assert.Equal("Legs: 20", Label("LegsText").text);
		Assert.Equal("Sets: 10", Label("SetsText").text);
		Run("press SetsMinButton", "press DifficultyMinButton", "press DifficultyMinButton");
		Assert.Equal("Easy", Label("DifficultyText").text);
		Run("press DifficultyPlusButton", "press DifficultyPlusButton", "press DifficultyPlusButton", "press DifficultyPlusButton");
		Assert.Equal("Extreme", Label("DifficultyText").text);
		// After the restart the setup shows the last values, including Sets 9 after the single
		// minus press, so every setup step is saved.
		Start();
		Run("wait 2", "press SingleMatchButton");
		Assert.Equal("Points: 701", Label("PointsText").text);
		Assert.Equal("Legs: 20", Label("LegsText").text);
		Assert.Equal("Sets: 9", Label("SetsText").text);
		Assert.Equal("Extreme", Label("DifficultyText").text);
	}

	[Fact]
	public void ProfileSavesBothNamesResetsTheTournamentOnANameChangeAndKeepsFlightAndHandInBounds()
	{
		// Opening Profile without a change leaves the new tournament running, as the Next Match
		// button shows. Only the name change below clears it.
		Run("wait 2", "press TournamentButton", "press TournamentNewTournamentButton", "press TournamentBackButton");
		Run("press ProfileButton", "press ProfileBackButton", "press TournamentButton");
		Assert.NotNull(GameObject.Find("TournamentNextMatchButton"));
		Run("press TournamentBackButton");
		Run("press ProfileButton", "type PlayerName Bob", "type Player2Name Ann", "press ProfileBackButton");
		Assert.Contains("_tournamentInTournament\tFalse", File.ReadAllText(prefs));
		// Nine plus presses, made across reopenings of the profile, end at Dart8. Nine minus
		// presses end at Dart1.
		for (int i = 0; i < 9; i++)
		{
			Run("press ProfileButton", "press DartsPlusButton", "press ProfileBackButton");
		}
		Run("press ProfileButton", "press PlayerHandButton2");
		Assert.Equal("Dart8", GameObject.Find("Dart").GetComponent<UISprite>().spriteName);
		Assert.NotNull(GameObject.Find("Hand2"));
		Assert.Null(GameObject.Find("Hand1"));
		for (int i = 0; i < 9; i++)
		{
			Run("press DartsMinButton");
		}
		Assert.Equal("Dart1", GameObject.Find("Dart").GetComponent<UISprite>().spriteName);
		Start();
		Run("wait 2", "press ProfileButton");
		Assert.Equal("Bob", Label("PlayerName").text);
		Assert.Equal("Ann", Label("Player2Name").text);
		Assert.NotNull(GameObject.Find("Hand2"));
	}

	[Fact]
	public void AchievementsListTheTenWithProgress()
	{
		Run("wait 2", "press AchievementsButton");
		string shown = Show();
		// Splitting on the clone name and subtracting one counts how often it appears in the dump.
		Assert.Equal(10, shown.Split("AchievementBar(Clone)").Length - 1);
		Assert.Contains("Title \"Win 25 Matches\"", shown);
		Assert.Contains("Progres \"0 / 25\"", shown);
		Run("press AchievementsBackButton");
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}

	[Fact]
	public void HowToPlayOpensFromTheMenuAndGoesBack()
	{
		Run("wait 2", "press HelpButton");
		Assert.NotNull(GameObject.Find("HowToPlayPanel"));
		Assert.Null(GameObject.Find("MenuPanel"));
		Run("press HelpBackButton");
		Assert.NotNull(GameObject.Find("MenuPanel"));
		Assert.Null(GameObject.Find("HowToPlayPanel"));
	}

	[Fact]
	public void KeyMMutesAndUnmutesAllSound()
	{
		// With Help opened, key M marks both the music and the click as muted, and a second M
		// clears the mark.
		Run("wait 2", "press HelpButton", "key M");
		Assert.Contains("(sound MenuMusic, muted) (sound Menu/Click, muted)", Show());
		Run("key M");
		Assert.Contains("(sound MenuMusic) (sound Menu/Click)", Show());
	}

	[Fact]
	public void BrandingButtonsAskThePageToOpenTheirLinks()
	{
		Run("wait 2", "press BrandingButton", "press GooglePlayButton");
		// Each branding button's press is logged as an ExternalEval call that opens its page in a
		// new window.
		Assert.Contains("ExternalEval: window.open('http://www.publisher.example/','_blank')", log.ToString());
		Assert.Contains("ExternalEval: window.open('https://play.google.com/store/apps/details?id=com.example.darts','_blank')", log.ToString());
	}
}
