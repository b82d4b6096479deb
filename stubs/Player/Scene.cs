/*
 * Stand-in for the game's scenes: scene 0 (the boot object, the interface root with every panel and
 * the fields its script reads, the main camera) and the camera test scene, built as the scripts look
 * them up. Templates that the scripts copy are assets, outside the scene.
 */
using System;
using UnityEngine;

/// <summary>
/// Make underlies the other helpers, which add a component and set its name-derived sprite or text.
/// Menu buttons route press and release to InterfaceScript.OnButton or OnReleaseButton with the
/// button's own object. Templates are built between setting and clearing Engine.buildingAsset, so
/// they stay out of the scene. Build chains start-up through tweens: FadeIn finishing calls
/// ShowLoader, and the loading bar finishing calls StartScene.
/// </summary>
public static class Scene
{
	public static GameObject Make(string aName, GameObject aParent, bool anActive = true)
	{
		GameObject go = new GameObject();
		go.name = aName;
		if (aParent != null)
		{
			go.transform.parent = aParent.transform;
		}
		go.SetActive(anActive);
		return go;
	}

	static UILabel Label(string aName, GameObject aParent, string aText = "")
	{
		UILabel label = Make(aName, aParent).AddComponent<UILabel>();
		label.text = aText;
		return label;
	}

	static UISprite Sprite(string aName, GameObject aParent, bool anActive = true)
	{
		UISprite sprite = Make(aName, aParent, anActive).AddComponent<UISprite>();
		sprite.spriteName = aName;
		return sprite;
	}

	static GameObject Button(string aName, GameObject aParent, Action aPress, bool anActive = true)
	{
		GameObject go = Make(aName, aParent, anActive);
		go.AddComponent<Button>().press = aPress;
		return go;
	}

	static GameObject Button(string aName, GameObject aParent, InterfaceScript anInterface, bool anActive = true)
	{
		GameObject go = Button(aName, aParent, (Action)null, anActive);
		go.GetComponent<Button>().press = () => anInterface.OnButton(go);
		go.GetComponent<Button>().release = () => anInterface.OnReleaseButton(go);
		return go;
	}

	static GameObject Statistics(string aName, GameObject aParent)
	{
		GameObject statistics = Make(aName, aParent);
		foreach (int n in new[] { 1, 2 })
		{
			foreach (string stat in new[] { "PlayerName", "Average", "100", "140", "180", "Checkout", "Legs", "Sets" })
			{
				Label("Player" + n + stat, statistics);
			}
		}
		return statistics;
	}

	static TweenAlpha Fade(string aName, GameObject aParent, float aFrom, float aTo)
	{
		TweenAlpha tween = Sprite(aName, aParent, false).gameObject.AddComponent<TweenAlpha>();
		tween.from = aFrom;
		tween.to = aTo;
		tween.duration = 0.5f;
		return tween;
	}

	public static void Build()
	{
		GameObject startUp = Make("StartUp", null);
		StartUpScript startUpScript = startUp.AddComponent<StartUpScript>();

		GameObject root = Make("UI Root", null);
		InterfaceScript ui = root.AddComponent<InterfaceScript>();
		ui.alwaysOnPanel = Make("AlwaysOnPanel", root);
		Make("TopLeftAnchor", ui.alwaysOnPanel);
		ui.fadeIn = Fade("FadeIn", root, 0f, 1f).gameObject;
		ui.fadeIn.GetComponent<TweenAlpha>().onFinished = startUpScript.ShowLoader;
		ui.fadeOut = Fade("FadeOut", root, 1f, 0f).gameObject;

		ui.BrandingPanel = Make("BrandingPanel", root);
		BrandingPanel branding = ui.BrandingPanel.AddComponent<BrandingPanel>();
		Button("BrandingButton", ui.BrandingPanel, branding.OpenBrandingLink);
		Button("GooglePlayButton", ui.BrandingPanel, branding.OpenGooglePlay);

		ui.LoaderPanel = Make("LoaderPanel", root, false);
		LoaderPanel loader = ui.LoaderPanel.AddComponent<LoaderPanel>();
		Sprite("LoadingBarBG", ui.LoaderPanel);
		loader.loadingBarFG = Sprite("LoadingBarFG", ui.LoaderPanel).gameObject.AddComponent<TweenScale>();
		loader.loadingBarFG.from = new Vector3(0, 1, 1);
		loader.loadingBarFG.onFinished = startUpScript.StartScene;

		ui.menuPanel = Make("MenuPanel", root, false);
		ui.menuPanel.AddComponent<MenuPanel>();
		foreach (string button in new[] { "PracticeButton", "SingleMatchButton", "TournamentButton", "TwoPlayerButton", "ProfileButton", "AchievementsButton", "HelpButton" })
		{
			Button(button, ui.menuPanel, ui);
		}

		ui.setupMatchPanel = Make("SetupMatchPanel", root, false);
		SetupMatchPanel setup = ui.setupMatchPanel.AddComponent<SetupMatchPanel>();
		setup.GameModeText = Label("GameModeText", ui.setupMatchPanel);
		setup.PointsText = Label("PointsText", ui.setupMatchPanel);
		setup.LegsText = Label("LegsText", ui.setupMatchPanel);
		setup.SetsText = Label("SetsText", ui.setupMatchPanel);
		setup.DifficultyTitle = Label("DifficultyTitle", ui.setupMatchPanel, "Difficulty").gameObject;
		setup.DifficultyRoot = Make("DifficultyRoot", ui.setupMatchPanel);
		setup.DifficultyText = Label("DifficultyText", setup.DifficultyRoot);
		foreach (string button in new[] { "Points", "Legs", "Sets", "Difficulty" })
		{
			GameObject parent = button == "Difficulty" ? setup.DifficultyRoot : ui.setupMatchPanel;
			Button(button + "MinButton", parent, ui);
			Button(button + "PlusButton", parent, ui);
		}
		Button("SetupMatchBackButton", ui.setupMatchPanel, ui);
		Button("SetupMatchPlayButton", ui.setupMatchPanel, ui);

		ui.profilePanel = Make("ProfilePanel", root, false);
		ProfilePanel profile = ui.profilePanel.AddComponent<ProfilePanel>();
		profile.PlayerName = Label("PlayerName", ui.profilePanel);
		profile.PlayerName.gameObject.AddComponent<UIInput>();
		profile.Player2Name = Label("Player2Name", ui.profilePanel);
		profile.Player2Name.gameObject.AddComponent<UIInput>();
		profile.Hand1 = Sprite("Hand1", ui.profilePanel).gameObject;
		profile.Hand2 = Sprite("Hand2", ui.profilePanel).gameObject;
		profile.Hand3 = Sprite("Hand3", ui.profilePanel).gameObject;
		profile.Dart = Sprite("Dart", ui.profilePanel);
		foreach (string button in new[] { "DartsMinButton", "DartsPlusButton", "PlayerHandButton1", "PlayerHandButton2", "PlayerHandButton3", "ProfileBackButton" })
		{
			Button(button, ui.profilePanel, ui);
		}

		ui.achievementsPanel = Make("AchievementsPanel", root, false);
		AchievementsPanel achievements = ui.achievementsPanel.AddComponent<AchievementsPanel>();
		achievements.topAnchor = Make("TopAnchor", ui.achievementsPanel);
		Engine.buildingAsset = true;
		achievements.AchievementBar = Make("AchievementBar", null);
		Label("Title", achievements.AchievementBar);
		Label("Progres", achievements.AchievementBar);
		Sprite("Achieved", achievements.AchievementBar);
		Engine.buildingAsset = false;
		Button("AchievementsBackButton", ui.achievementsPanel, ui);

		ui.howToPlayPanel = Make("HowToPlayPanel", root, false);
		ui.howToPlayPanel.AddComponent<HowToPlayPanel>();
		Label("HowToPlayText", ui.howToPlayPanel, "Hold the throw button or the mouse on the board, and let go to throw.");
		Button("HelpBackButton", ui.howToPlayPanel, ui);

		ui.tournamentPanel = Make("TournamentPanel", root, false);
		TournamentPanel tournament = ui.tournamentPanel.AddComponent<TournamentPanel>();
		tournament.Center = Make("Center", ui.tournamentPanel);
		tournament.Center.AddComponent<UIAnchor>();
		tournament.nextMatchButton = Button("TournamentNextMatchButton", ui.tournamentPanel, ui);
		tournament.newTournamentButton = Button("TournamentNewTournamentButton", ui.tournamentPanel, ui);
		Button("TournamentBackButton", ui.tournamentPanel, ui);
		Engine.buildingAsset = true;
		tournament.Match = Make("Match", null);
		foreach (string label in new[] { "RoundName", "Player1Name", "Player2Name" })
		{
			Label(label, tournament.Match);
		}
		Sprite("ForwardLine", tournament.Match);
		Sprite("BackLine", tournament.Match);
		tournament.Winner = Make("Winner", null);
		Label("Player1Name", tournament.Winner);
		Engine.buildingAsset = false;

		InterfaceHud(root, ui);

		ui.pausePanel = Make("PausePanel", root, false);
		PausePanel pause = ui.pausePanel.AddComponent<PausePanel>();
		pause.playerStatics = Statistics("PlayerStatics", ui.pausePanel);
		Button("PauseResumeButton", ui.pausePanel, ui);
		pause.retryButton = Button("PauseRetryButton", ui.pausePanel, ui);
		Button("PauseQuitButton", ui.pausePanel, ui);
		Button("HelpButton", ui.pausePanel, ui);
		Button("AchievementsButton", ui.pausePanel, ui);

		ui.gameOverPanel = Make("GameOverPanel", root, false);
		GameOverPanel gameOver = ui.gameOverPanel.AddComponent<GameOverPanel>();
		gameOver.dartsWinner = Label("DartsWinner", ui.gameOverPanel, "Winner!").gameObject;
		gameOver.dartsLoser = Label("DartsLoser", ui.gameOverPanel, "You lose").gameObject;
		gameOver.dartsWinner.SetActive(false);
		gameOver.dartsLoser.SetActive(false);
		gameOver.playerStaticsRoot = Make("PlayerStaticsRoot", ui.gameOverPanel, false);
		gameOver.playerStatics = Statistics("PlayerStatics", gameOver.playerStaticsRoot);
		gameOver.backToMenuButton = Button("GameOverBackToMenuButton", ui.gameOverPanel, ui, false);
		gameOver.backToTournamentMenuButton = Button("GameOverBackToTournamentMenuButton", ui.gameOverPanel, ui, false);

		GameObject camera = Make("Main Camera", null);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraScript>();
		camera.AddComponent<AimpointScript>();
	}

	/// <summary>A camera with CameraTestScript facing a board, and an object named "Dart".</summary>
	public static void BuildCameraTest()
	{
		GameObject camera = Make("Main Camera", null);
		camera.transform.position = new Vector3(0, 0, -50);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraTestScript>();
		UnityEngine.Object.Instantiate(Resources.Load("Prefabs/DartBoard_Prefab"));
		Make("Dart", null).transform.position = new Vector3(0, -5, -40);
	}

	/// <summary>The in-game HUD that InterfacePanel fills, with its templates.</summary>
	static void InterfaceHud(GameObject aRoot, InterfaceScript anInterface)
	{
		GameObject hud = Make("InterfacePanel", aRoot, false);
		anInterface.interfacePanel = hud;
		InterfacePanel panel = hud.AddComponent<InterfacePanel>();
		panel.TopLeftAnchor = Make("TopLeftAnchor", hud);
		panel.TopBar = Make("TopBar", panel.TopLeftAnchor);
		Sprite("WhiteBar", panel.TopBar);
		Sprite("WhiteBarShadow", panel.TopBar);
		Label("TextGameMode", panel.TopBar);
		panel.BottomBar = Make("BottomBar", panel.TopLeftAnchor);
		Label("TextGame", panel.BottomBar);
		panel.CenterBar = Make("CenterBar", hud);
		panel.PointsThisTurn = Label("PointsThisTurn", hud);
		panel.Checkout = Make("Checkout", hud, false);
		Label("Text1", panel.Checkout);
		Label("Text2", panel.Checkout);
		Label("Text3", panel.Checkout);
		panel.PlayerButtons = Make("PlayerButtons", hud, false);
		Button("ThrowButton", panel.PlayerButtons, anInterface);
		Button("ExtraDartButton", panel.PlayerButtons, anInterface);
		panel.PauseButton = Button("PauseButton", hud, anInterface);
		panel.Dart1 = Sprite("Dart1", hud);
		panel.Dart2 = Sprite("Dart2", hud);
		panel.Dart3 = Sprite("Dart3", hud);
		panel.Dart4 = Sprite("Dart4", hud);

		Engine.buildingAsset = true;
		panel.PlayerBar = Make("PlayerBar", null);
		foreach (string label in new[] { "TextPlayerName", "TextPoints", "TextLegs", "TextSets" })
		{
			Label(label, panel.PlayerBar);
		}
		panel.TurnIndicator = Sprite("TurnIndicator", null).gameObject;
		panel.Message = Make("Message", null);
		Label("Title", panel.Message).gameObject.AddComponent<TweenAlpha>();
		Label("Message", panel.Message).gameObject.AddComponent<TweenAlpha>();
		panel.PointsMessage = Make("PointsMessage", null);
		Label("Points", panel.PointsMessage).gameObject.AddComponent<TweenAlpha>();
		panel.FadeOutWhite = Sprite("FadeOutWhite", null).gameObject;
		panel.GameShotBar = Label("GameShotBar", null, "Game Shot!").gameObject;
		panel.SetShotBar = Label("SetShotBar", null, "Set Shot!").gameObject;
		panel.NoScoreBar = Label("NoScoreBar", null, "No Score").gameObject;
		panel.Achievement = Make("Achievement", null);
		Label("AchievementName", panel.Achievement).gameObject.AddComponent<TweenPosition>();
		Engine.buildingAsset = false;
	}
}
