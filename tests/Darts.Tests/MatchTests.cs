/*
 * Plays whole matches through the menu and the throw button, then checks the results on screen
 * labels, in the log and in the saved preferences file. Each test sets up its match with Play,
 * then throws with MatchSession's Throw. Throw aims a steady dart at a point on the board's face
 * and reads the score back from the last "Dart scored!" log line. A throw at number 0 and radius
 * 30 lands off the board, which passes a turn with no score. The CPU tests follow the "AI THROWS
 * AT" log lines and wait for the game-over panel.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using Xunit;

public class MatchTests : MatchSession
{
	/// <summary>
	/// Radii in centimetres from the bull, each in the middle of a band of Segment: 5 lies in the
	/// inner singles (1.59 to 9.9), 10.3 in the treble ring (9.9 to 10.7) and 16.6 in the double
	/// ring (16.2 to 17).
	/// </summary>
	const float Single = 5f, Triple = 10.3f, Double = 16.6f;

	[Fact]
	public void PracticeIsPlayedToTheGameOverScreenAndBackToTheMenu()
	{
		// With the points at their minimum the leg starts at 170, so treble twenty, treble twenty
		// and the bull (60 + 60 + 50) check out in one turn.
		Play("PracticeButton", "press PointsMinButton", "press LegsMinButton");
		Assert.NotNull(GameObject.Find("GarageStage_Prefab(Clone)"));
		Assert.Contains("Title \"Game On!\"", Show());
		Assert.Equal(60, Throw(20, Triple));
		Assert.Equal("60", Label("PointsThisTurn").text);
		Assert.Equal(0.25f, GameObject.Find("Dart3").GetComponent<UISprite>().alpha);
		Assert.Equal(60, Throw(20, Triple));
		Assert.Equal("Bull ", Label("Text2").text);
		Assert.Equal(50, Throw(0, 0));
		WaitFor(() => GameObject.Find("GameOverBackToMenuButton") != null, 10);
		Assert.Equal("170", Label("Player1Checkout").text);
		Assert.Equal("1", Label("Player1Sets").text);
		Run("press GameOverBackToMenuButton", "wait 2");
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}

	[Fact]
	public void AMouseThrowScoresTheSegmentWhereItsDartLands()
	{
		Play("PracticeButton");
		WaitFor(() => Current.playerState == PlayerController.PlayerState.THROWDART, 5);
		Vector3 bull = Scripts.gameManager.dartBoard.transform.position;
		Vector3 screen = Camera.main.WorldToScreenPoint(bull + new Vector3(0, -20, 0));
		Run("mouse " + screen.x + " " + screen.y, "wait 0.5", "mouse up");
		Scripts.aimpointScript.Accuracy = 0f;
		Run("wait 2");
		string[] parts = log.ToString().Split("Dart scored! ");
		// Exactly one "Dart scored! " line has been logged, so the split gives two parts, and the
		// second part starts with the score.
		Assert.Equal(2, parts.Length);
		GameObject dart = Engine.Roots().Find(go => go.GetComponent<DartScript>() != null);
		// Aimed from the wall, the dart ends behind the board: score where its line meets the face.
		Vector3 origin = Scripts.armScript.dart.transform.position, end = dart.transform.position;
		// t = (bull.z - origin.z) / (end.z - origin.z) scales the line from the arm's dart to the
		// landed dart down to the board's plane. For example, with origin z 0, board z 10 and end
		// z 12, t is 10/12. Subtracting the bull gives the face coordinates that Segment reads.
		Vector3 landed = origin + (end - origin) * ((bull.z - origin.z) / (end.z - origin.z)) - bull;
		// The point lies below the centre, between the outer bull (1.59) and the double ring's
		// edge (17), so the expected score is a numbered segment, not a bull or a miss.
		Assert.InRange(landed.y, -17f, -1.59f);
		Assert.Equal(Segment(landed.x, landed.y).ToString(), parts[1].Split(' ')[0]);
	}

	[Fact]
	public void EachRingScoresByTheSegmentItHits()
	{
		Play("PracticeButton", "press PointsPlusButton");
		Assert.Equal(20, Throw(20, Single));
		// A treble three scores 9, and dividing by 3 gives back the segment's number.
		Assert.Equal(3, Throw(3, Triple) / 3);
		Assert.Equal(34, Throw(17, Double));
		// Radius 1.1 lies between 0.635 and 1.59, the outer bull, which scores 25 at any angle.
		Assert.Equal(25, Throw(6, 1.1f));
		// At radius 0 the angle has no effect and the dart hits the bull.
		Assert.Equal(50, Throw(0, 0));
		// Number 0 is not in Numbers, so IndexOf gives -1 and the angle is 90 + 18 = 108 degrees;
		// radius 20 is beyond 17, so the dart misses the board and scores 0.
		Assert.Equal(0, Throw(0, 20));
	}

	[Fact]
	public void ABustKeepsTheScoreAndOnlyADoubleWinsTheLeg()
	{
		Play("PracticeButton", "press PointsMinButton", "press LegsMinButton");
		// The leg starts at 170, and three treble twenties make 180, a bust, so the score stays
		// 170.
		Throw(20, Triple);
		Throw(20, Triple);
		Throw(20, Triple);
		WaitFor(() => GameObject.Find("NoScoreBar(Clone)") != null, 2);
		Assert.Equal("170", Label("TextPoints").text);
		// 60 + 60 + 20 = 140, which leaves 30.
		Throw(20, Triple);
		Throw(20, Triple);
		Throw(20, Single);
		WaitFor(() => Label("TextPoints").text == "30", 1);
		// 20 + 10 makes exactly 30 but ends on a single, so the turn busts after two darts.
		Throw(20, Single);
		Throw(10, Single);
		WaitFor(() => GameObject.Find("NoScoreBar(Clone)") != null, 2);
		// 20 + 9 would leave 1, which no double can finish, so this turn busts as well and 30
		// remains.
		Throw(20, Single);
		Throw(9, Single);
		WaitFor(() => GameObject.Find("NoScoreBar(Clone)") != null, 2);
		Assert.Equal("30", Label("TextPoints").text);
		// Double fifteen makes exactly 30 on a double, which wins the leg with a checkout of 30.
		Throw(15, Double);
		WaitFor(() => GameObject.Find("GameOverBackToMenuButton") != null, 10);
		Assert.Equal("30", Label("Player1Checkout").text);
	}

	[Fact]
	public void StatisticsCountTheTurnsBands()
	{
		Play("PracticeButton", "press PointsPlusButton", "press PointsPlusButton");
		// The three turns score 20,20,20 = 180; 20,20,19 = 177; and 20,20,1 = 123. That puts one
		// turn in each of the 180, 140 and 100 labels, and the average is 480 / 3 = 160.
		foreach (int number in new[] { 20, 20, 20, 20, 20, 19, 20, 20, 1 })
		{
			Throw(number, Triple);
		}
		WaitFor(() => Current.throwTurns == 3, 2);
		Run("press PauseButton");
		Assert.Equal("1", Label("Player1180").text);
		Assert.Equal("1", Label("Player1140").text);
		Assert.Equal("1", Label("Player1100").text);
		Assert.Equal("160", Label("Player1Average").text);
	}

	[Fact]
	public void TwoPlayersTakeTurnsAndTheSetStarterMovesOn()
	{
		Run("wait 2", "press ProfileButton", "type PlayerName Bob", "type Player2Name Ann", "press ProfileBackButton");
		// One checkout of 170 wins a set here, and the match ends only after Bob's second set, as
		// the sets label "2" shows.
		Play("TwoPlayerButton", "press PointsMinButton", "press LegsMinButton", "press SetsPlusButton");
		Assert.Equal("Bob", Current.playerName);
		Throw(20, Triple);
		Throw(20, Triple);
		Throw(0, 0);
		WaitFor(() => Current.playerState == PlayerController.PlayerState.THROWDART, 6);
		// After Bob takes the first set, Ann opens the second one.
		Assert.Equal("Ann", Current.playerName);
		// Throws at number 0 and radius 30 land off the board, so Ann's turn scores nothing and
		// play passes back to Bob.
		Throw(0, 30);
		Throw(0, 30);
		Throw(0, 30);
		WaitFor(() => Current.playerState == PlayerController.PlayerState.THROWDART, 4);
		Assert.Equal("Bob", Current.playerName);
		Throw(20, Triple);
		Throw(20, Triple);
		Throw(0, 0);
		WaitFor(() => GameObject.Find("GameOverBackToMenuButton") != null, 10);
		Assert.Equal("2", Label("Player1Sets").text);
		Assert.NotNull(GameObject.Find("DartsWinner"));
		// Each preference is saved as its key, a tab and its value, so these lines show both
		// achievements stored with progress 1.
		Assert.Contains("_achievementBeat A FriendProgress\t1", File.ReadAllText(prefs));
		Assert.Contains("_achievementWin 25 MatchesProgress\t1", File.ReadAllText(prefs));
	}

	[Fact]
	public void TheNextLegIsStartedByTheNextPlayer()
	{
		Play("TwoPlayerButton", "press PointsMinButton");
		Throw(20, Triple);
		Throw(20, Triple);
		Throw(0, 0);
		WaitFor(() => Current.playerState == PlayerController.PlayerState.THROWDART, 6);
		Assert.Equal("Player 2", Current.playerName);
		// Current is players[0], so after the switch players[1] is the first player, with one leg
		// won and the score reset to 170 for the new leg.
		Assert.Equal(1, Scripts.playerManager.players[1].legs);
		Assert.Equal(170, Scripts.playerManager.players[1].score);
		Throw(20, Triple);
		Throw(20, Triple);
		Throw(0, 0);
		WaitFor(() => Current.playerState == PlayerController.PlayerState.THROWDART, 6);
		Assert.Equal("Player", Current.playerName);
	}

	[Fact]
	public void AchievementsReachedInPlayPopUpOnceAndAreSaved()
	{
		Play("PracticeButton");
		Throw(0, 0);
		Assert.Contains("AchievementName \"My First Dart\"", Show());
		Assert.Contains("AchievementName \"Hit The Bull\"", Show());
		// The second bull comes after a five-second wait, and it must not bring up an achievement
		// popup again.
		Run("wait 5");
		Throw(0, 0);
		Assert.DoesNotContain("Achievement(Clone)", Show());
		string saved = File.ReadAllText(prefs);
		Assert.Contains("_achievementMy First DartProgress\t1", saved);
		Assert.Contains("_achievementHit The BullProgress\t1", saved);
	}

	[Fact]
	public void HelpAndAchievementsOpenFromPauseAndGoBackToIt()
	{
		Play("PracticeButton");
		Run("press PauseButton", "press HelpButton");
		Assert.NotNull(GameObject.Find("HowToPlayPanel"));
		Run("press HelpBackButton", "press AchievementsButton");
		Assert.NotNull(GameObject.Find("AchievementsPanel"));
		Run("press AchievementsBackButton");
		Assert.NotNull(GameObject.Find("PausePanel"));
		// GameObject.Find skips inactive objects, so this passes whether the retry button is
		// missing or only hidden.
		Assert.Null(GameObject.Find("PauseRetryButton"));
	}

	[Fact]
	public void TheCpuThrowsByItselfPausingStopsItAndRetryStartsAnew()
	{
		// Two presses of DifficultyPlus give the CPU named "Extreme CPU", and the human's three
		// off-board darts hand it the turn.
		Play("SingleMatchButton", "press PointsMinButton", "press LegsMinButton", "press DifficultyPlusButton", "press DifficultyPlusButton");
		Assert.NotNull(GameObject.Find("BarStage_Prefab(Clone)"));
		Throw(0, 30);
		Throw(0, 30);
		Throw(0, 30);
		WaitFor(() => log.ToString().Contains("AI THROWS AT: Score_20_Triple"), 6);
		Assert.Equal("Extreme CPU", Current.playerName);
		Run("press PauseButton", "wait 3");
		// Splitting on "AI THROWS AT" and taking [1] keeps the log from the CPU's first aim
		// onward; while the game is paused, no dart may score in that part.
		Assert.DoesNotContain("Dart scored! ", log.ToString().Split("AI THROWS AT")[1]);
		Assert.Equal("Extreme CPU", Label("Player2PlayerName").text);
		Run("press PauseResumeButton", "wait 3");
		string cpuTurn = log.ToString().Split("AI THROWS AT")[1];
		Assert.Contains("Dart scored! ", cpuTurn);
		Run("press PauseButton", "press PauseRetryButton");
		WaitFor(() => Scripts.gameManager != null && Scripts.gameManager.gameState == GameManager.GameState.PLAYERTURN, 6);
		Assert.Equal("Player", Current.playerName);
		// After Retry the human leads again, and the CPU, players[1], is back at 170.
		Assert.Equal(170, Scripts.playerManager.players[1].score);
		Run("press PauseButton", "press PauseQuitButton", "wait 2");
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}

	[Fact]
	public void TheHarderTheCpuTheNearerItsDartsLand()
	{
		// The hardest CPU must land its first three darts within 2.13 of the target's centre, and
		// the easiest must miss by more than that but by less than 15.
		Assert.InRange(CpuSpread("press DifficultyPlusButton", "press DifficultyPlusButton"), 0f, 2.13f);
		Start();
		Assert.InRange(CpuSpread("press DifficultyMinButton", "press DifficultyMinButton", "press DifficultyMinButton"), 2.13f, 15f);
	}

	/// <summary>The farthest that one of the CPU's first three darts lands from its target.</summary>
	float CpuSpread(params string[] aDifficulty)
	{
		List<string> setup = new List<string>(aDifficulty);
		setup.Add("press PointsPlusButton");
		Play("SingleMatchButton", setup.ToArray());
		List<float> distances = new List<float>();
		for (int i = 0; i < 3; i++)
		{
			Throw(0, 30);
		}
		for (int i = 1; i <= 3; i++)
		{
			// Before any throw the log splits into one part, and the human's three darts make
			// four, so the CPU's dart i makes 4 + i parts; the wait ends once that dart is logged.
			WaitFor(() => log.ToString().Split("Dart scored!").Length > 3 + i, 8);
			// The i-th aim line names the target object, such as Score_20_Triple, up to the end of
			// its line.
			string target = log.ToString().Split("AI THROWS AT: ")[i].Split('\n')[0].Trim();
			// The last root object carrying a DartScript is taken as the dart just thrown.
			GameObject dart = Engine.Roots().FindLast(go => go.GetComponent<DartScript>() != null);
			distances.Add((dart.transform.position - GameObject.Find(target).GetComponent<Collider>().bounds.center).magnitude);
		}
		return distances.Max();
	}

	[Fact]
	public void TheCpuWinningShowsTheLoseScreen()
	{
		Play("SingleMatchButton", "press PointsMinButton", "press LegsMinButton", "press DifficultyPlusButton", "press DifficultyPlusButton");
		// players[1] is the CPU here, and leaving it 2 means only double one finishes. The loop
		// gives it up to 40 rounds while the human throws off the board.
		Scripts.playerManager.players[1].SetScore(2);
		for (int turn = 0; turn < 40 && GameObject.Find("GameOverPanel") == null; turn++)
		{
			// && binds tighter than ||, so this waits until it is the human's dart or the
			// game-over panel is up.
			WaitFor(() => !Current.isAiController && Current.playerState == PlayerController.PlayerState.THROWDART || GameObject.Find("GameOverPanel") != null, 20);
			for (int i = 0; i < 3 && GameObject.Find("GameOverPanel") == null; i++)
			{
				Throw(0, 30);
			}
		}
		WaitFor(() => GameObject.Find("GameOverBackToMenuButton") != null, 6);
		Assert.NotNull(GameObject.Find("DartsLoser"));
		Assert.Null(GameObject.Find("DartsWinner"));
	}
}
