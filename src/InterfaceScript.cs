/*
 * Handles menu, setup, profile, pause and in-game button presses, choosing what to do from the
 * pressed object's name. A press comes in through an OnButton overload, which plays a click and
 * then switches on the name. Each case either swaps panels, steps a match setting held in the
 * static GameData and saves it, or calls another component reached through the static Scripts
 * registry. A release goes through OnReleaseButton, which only acts on the throw button.
 * HoldThrowButton and ReleaseThrowButton repeat the same press and release steps for callers that
 * have no button name. Other panels reach this instance through Scripts.interfaceScript, so it is
 * usable only after this Awake has run.
 */
using UnityEngine;

public class InterfaceScript : MonoBehaviour
{
	//PANELS
	public GameObject alwaysOnPanel;
	public GameObject pausePanel;
	public GameObject interfacePanel;
	public GameObject menuPanel;
	public GameObject setupMatchPanel;
	public GameObject LoaderPanel;
	public GameObject tournamentPanel;
	public GameObject profilePanel;
	public GameObject achievementsPanel;
	public GameObject gameOverPanel;
	public GameObject howToPlayPanel;
	
	public GameObject fadeOut;
	public GameObject fadeIn;
	
	/// <summary>
	/// Hidden in Awake and on most transitions, and shown while the game is paused.
	/// </summary>
	public GameObject BrandingPanel;
	
	public InterfacePanel interfacePanelScript;
	
	/// <summary>
	/// True from a throw-button press until its release.
	/// </summary>
	public bool throwButtonHold;
	
	/// <summary>
	/// Refreshed to the current player name after every press routed through OnButton(GameObject).
	/// </summary>
	public string nameInput = string.Empty;
	
	private void Awake()
	{
		// Registers this instance in the static Scripts registry, which other panels and the code
		// below use to reach it.
		Scripts.interfaceScript = this;
		BrandingPanel.SetActive(false);
	}
	
	private void Update()
	{
		
	}
	
	/// <summary>
	/// Copies the first player's typed name into GameData and PlayerPrefs and refreshes the label.
	/// Tournament progress is cleared only when the name actually changed, so submitting the same
	/// name again keeps the tournament.
	/// </summary>
	public void UpdatePlayerName()
	{
		string lOldName = GameData.playerName;
		// The PlayerName label field is used only to reach the UIInput on the same GameObject, and
		// the text is read from that input.
		GameData.playerName = profilePanel.GetComponent<ProfilePanel>().PlayerName.GetComponent<UIInput>().text;
		PlayerPrefs.SetString("_playerName", GameData.playerName);
		Scripts.profilePanel.UpdatePlayerName();
		if (GameData.playerName != lOldName) GameData.ResetTournamentData();

		// Writes the prefs to disk now, so the name is kept even if the app never quits normally.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Same steps as UpdatePlayerName for the second player, stored under the _player2Name key.
	/// </summary>
	public void UpdatePlayer2Name()
	{
		string lOldName = GameData.player2Name;
		GameData.player2Name = profilePanel.GetComponent<ProfilePanel>().Player2Name.GetComponent<UIInput>().text;
		PlayerPrefs.SetString("_player2Name", GameData.player2Name);
		Scripts.profilePanel.UpdatePlayer2Name();
		if (GameData.player2Name != lOldName) GameData.ResetTournamentData();
		
		PlayerPrefs.Save();
	}
	
	private void UpdatePlayerNames()
	{
		UpdatePlayerName();
		UpdatePlayer2Name();
	}
	
	/// <summary>
	/// Entry point for UI events that pass the pressed object. Its name selects the case, so a
	/// renamed button object matches no case and does nothing beyond the click.
	/// </summary>
	public void OnButton(GameObject go)
	{
		OnButton(go.name);
		
		nameInput = GameData.playerName;
	}
	
	public void OnButton(string aButtonName)
	{
		Debug.Log("Interface OnButton received: " + aButtonName);
		
		Scripts.audioManager.PlaySFX("Menu/Click", 1f, 0);
				
		switch (aButtonName)
		{
		// Each mode button records the mode before opening the next panel, because
		// SetupMatchPanel.OnEnable reads gameType to set its title and hide the difficulty row.
		case "PracticeButton":
			GameData.gameType = GameData.GameType.PRACTICE;
			
			menuPanel.SetActive(false);
			setupMatchPanel.SetActive(true);
			break;
		case "SingleMatchButton":
			GameData.gameType = GameData.GameType.SINGLEMATCH;
			
			menuPanel.SetActive(false);
			setupMatchPanel.SetActive(true);
			break;
		case "TournamentButton":
			GameData.gameType = GameData.GameType.TOURNAMENT;
			
			menuPanel.SetActive(false);
			tournamentPanel.SetActive(true);
			break;
		case "TwoPlayerButton":
			GameData.gameType = GameData.GameType.TWOPLAYER;
			
			menuPanel.SetActive(false);
			setupMatchPanel.SetActive(true);
			break;
		case "ProfileButton":
			menuPanel.SetActive(false);
			profilePanel.SetActive(true);
			break;
		case "AchievementsButton":
			// The menu can be visible while gameType still holds the last chosen mode, for example
			// after Practice followed by SetupMatchBackButton. Checking menuPanel as well, and
			// then forcing MENU, makes AchievementsBackButton return to the menu and not to the
			// pause panel.
			if (GameData.gameType == GameData.GameType.MENU || menuPanel.activeSelf)
			{
				GameData.gameType = GameData.GameType.MENU;
				menuPanel.SetActive(false);
				achievementsPanel.SetActive(true);
			}
			else
			{
				pausePanel.SetActive(false);
				achievementsPanel.SetActive(true);
			}
			break;
		case "HelpButton":
			if (GameData.gameType == GameData.GameType.MENU || menuPanel.activeSelf)
			{
				GameData.gameType = GameData.GameType.MENU;
				menuPanel.SetActive(false);
				howToPlayPanel.SetActive(true);
			}
			else
			{
				pausePanel.SetActive(false);
				howToPlayPanel.SetActive(true);
			}
			break;
		case "SetupMatchBackButton":
			setupMatchPanel.SetActive(false);
			menuPanel.SetActive(true);
			break;
		case "SetupMatchPlayButton":
			Destroy(Scripts.menuPanel.menuMusic);
			setupMatchPanel.SetActive(false);
			Scripts.interfaceScript.fadeIn.SetActive(true);
			Scripts.interfaceScript.BrandingPanel.SetActive(false);
			break;
		case "PointsPlusButton":
			// The tests run from the highest step down, so one press moves one step: 301 fails the
			// 501 test, becomes 501, and then fails the 170 test. In the reverse order, 170 would
			// cascade all the way to 701. A value of 701, or anything other than 170, 301, 501 or
			// 701, stays unchanged.
			if (GameData.gameTargetPoints == 501)
			{
				GameData.gameTargetPoints = 701;
			}
			if (GameData.gameTargetPoints == 301)
			{
				GameData.gameTargetPoints = 501;
			}
			if (GameData.gameTargetPoints == 170)
			{
				GameData.gameTargetPoints = 301;
			}
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "PointsMinButton":
			// Mirror of the plus chain, tested from the lowest step up: 501 skips the 301 test,
			// becomes 301, and then fails the 701 test.
			if (GameData.gameTargetPoints == 301)
			{
				GameData.gameTargetPoints = 170;
			}
			if (GameData.gameTargetPoints == 501)
			{
				GameData.gameTargetPoints = 301;
			}
			if (GameData.gameTargetPoints == 701)
			{
				GameData.gameTargetPoints = 501;
			}
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "LegsPlusButton":
			// Step first, then clamp to 1..20: at 20 a plus press leaves 20. Sets use the same
			// pattern with a range of 1..10.
			GameData.gameTargetLegs ++;
			GameData.gameTargetLegs = Mathf.Clamp(GameData.gameTargetLegs, 1, 20);
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "LegsMinButton":
			GameData.gameTargetLegs --;
			GameData.gameTargetLegs = Mathf.Clamp(GameData.gameTargetLegs, 1, 20);
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "SetsPlusButton":
			GameData.gameTargetSets ++;
			GameData.gameTargetSets = Mathf.Clamp(GameData.gameTargetSets, 1, 10);
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "SetsMinButton":
			GameData.gameTargetSets --;
			GameData.gameTargetSets = Mathf.Clamp(GameData.gameTargetSets, 1, 10);
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "DifficultyPlusButton":
			// Same one-step ordering as the points chain over Easy, Medium, Hard and Extreme.
			// Extreme is the top step, and unknown strings stay as they are.
			if (GameData.gameDifficulty == "Hard")
			{
				GameData.gameDifficulty = "Extreme";
			}
			if (GameData.gameDifficulty == "Medium")
			{
				GameData.gameDifficulty = "Hard";
			}
			if (GameData.gameDifficulty == "Easy")
			{
				GameData.gameDifficulty = "Medium";
			}
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "DifficultyMinButton":
			// Tested from the bottom up, so Hard becomes Medium and stops there.
			if (GameData.gameDifficulty == "Medium")
			{
				GameData.gameDifficulty = "Easy";
			}
			if (GameData.gameDifficulty == "Hard")
			{
				GameData.gameDifficulty = "Medium";
			}
			if (GameData.gameDifficulty == "Extreme")
			{
				GameData.gameDifficulty = "Hard";
			}
			
			GameData.SetAndSaveData();
			Scripts.setupMatchPanel.UpdateLabels();
			break;
		case "TournamentNewTournamentButton":
			// Turning the panel off and on fires OnDisable and OnEnable on its components, so they
			// run again after the new tournament data is created.
			GameData.CreateNewTournamentData();
			
			tournamentPanel.SetActive(false);
			tournamentPanel.SetActive(true);
			break;
		case "TournamentNextMatchButton":
			Destroy(Scripts.menuPanel.menuMusic);
			tournamentPanel.SetActive(false);
			GameData.gameType = GameData.GameType.TOURNAMENT;
			Scripts.interfaceScript.fadeIn.SetActive(true);
			Scripts.interfaceScript.BrandingPanel.SetActive(false);
			break;
		case "TournamentBackButton":
			menuPanel.SetActive(true);
			tournamentPanel.SetActive(false);
			break;
		case "ThrowButton":
			// Press half of a throw: holding enables aim accuracy and zooms the camera. The
			// matching release in OnReleaseButton disables accuracy and lets the dart go.
			throwButtonHold = true;
			Scripts.aimpointScript.EnableAccuracy();
			Scripts.cameraScript.ZoomInToAimpoint();
			break;
		case "ExtraDartButton":
			break;
		case "PauseButton":
			interfacePanel.SetActive(false);
			GameData.paused = true;
			// A timeScale of 0 freezes time-scaled motion and makes deltaTime zero while the pause
			// panel is up; PauseResumeButton restores 1.
			Time.timeScale = 0.0f;
			pausePanel.SetActive(true);
			Scripts.interfaceScript.BrandingPanel.SetActive(true);
			break;
		case "PauseResumeButton":
			interfacePanel.SetActive(true);
			GameData.paused = false;
			Time.timeScale = 1.0f;
			pausePanel.SetActive(false);
			Scripts.interfaceScript.BrandingPanel.SetActive(false);
			break;
		case "PauseRetryButton":
			GameData.paused = false;
			// Time.timeScale is global and survives scene loads, so it is set back to 1 before
			// reloading; otherwise the reloaded scene would start frozen.
			Time.timeScale = 1;
			Scripts.interfaceScript.LoaderPanel.SetActive(true);
			Scripts.interfaceScript.BrandingPanel.SetActive(false);
			Application.LoadLevel(0);
			break;
		case "PauseQuitButton":
			GameData.paused = false;
			Time.timeScale = 1;
			pausePanel.SetActive(false);
			// Unlike PauseRetryButton, which reloads scene 0 with the mode kept, quitting sets
			// MENU before the same reload.
			GameData.gameType = GameData.GameType.MENU;
			Scripts.interfaceScript.LoaderPanel.SetActive(true);
			Scripts.interfaceScript.BrandingPanel.SetActive(false);
			Application.LoadLevel(0);
			break;
		case "ProfilePlayernameButton":
			break;
		case "DartsMinButton":
			// The flight index is clamped to 1..8 and saved at once; ProfilePanel turns it into a
			// sprite name such as Dart3.
			GameData.playerDartFlight --;
			GameData.playerDartFlight = Mathf.Clamp(GameData.playerDartFlight, 1, 8);
			
			PlayerPrefs.SetInt("_playerDartFlight", GameData.playerDartFlight);
			
			PlayerPrefs.Save();
			
			Scripts.profilePanel.UpdateDart();
			break;
		case "DartsPlusButton":
			GameData.playerDartFlight ++;
			GameData.playerDartFlight = Mathf.Clamp(GameData.playerDartFlight, 1, 8);
			
			PlayerPrefs.SetInt("_playerDartFlight", GameData.playerDartFlight);
			
			PlayerPrefs.Save();
			
			Scripts.profilePanel.UpdateDart();
			break;
		case "PlayerHandButton1":
			// The hand buttons store arm texture 0, 1 or 2, the only values
			// ProfilePanel.UpdateHands maps to a hand object.
			GameData.playerArmTexture = 0;
			
			PlayerPrefs.SetInt("_playerArmTexture", GameData.playerArmTexture);
			
			PlayerPrefs.Save();
			
			Scripts.profilePanel.UpdateHands();
			break;
		case "PlayerHandButton2":
			GameData.playerArmTexture = 1;
			
			PlayerPrefs.SetInt("_playerArmTexture", GameData.playerArmTexture);
			
			PlayerPrefs.Save();
			
			Scripts.profilePanel.UpdateHands();
			break;
		case "PlayerHandButton3":
			GameData.playerArmTexture = 2;
			
			PlayerPrefs.SetInt("_playerArmTexture", GameData.playerArmTexture);
			
			PlayerPrefs.Save();
			
			Scripts.profilePanel.UpdateHands();
			break;
		case "ProfileBackButton":
			// The first name is saved here and again inside UpdatePlayerNames. On the second call
			// the old and new names already match, so tournament data is reset at most once.
			UpdatePlayerName();
			menuPanel.SetActive(true);
			profilePanel.SetActive(false);
			UpdatePlayerNames();
			break;
		case "AchievementsBackButton":
			// gameType is MENU only when the panel was opened from the menu, so any other value
			// returns to the pause panel. HelpBackButton follows the same rule.
			if (GameData.gameType == GameData.GameType.MENU)
			{
				menuPanel.SetActive(true);
				achievementsPanel.SetActive(false);
			}
			else
			{
				pausePanel.SetActive(true);
				achievementsPanel.SetActive(false);
			}
			break;
		case "HelpBackButton":
			if (GameData.gameType == GameData.GameType.MENU)
			{
				menuPanel.SetActive(true);
				howToPlayPanel.SetActive(false);
			}
			else
			{
				pausePanel.SetActive(true);
				howToPlayPanel.SetActive(false);
			}
			break;
		case "GameOverBackToMenuButton":
			Scripts.interfaceScript.gameOverPanel.SetActive(false);
			Scripts.interfaceScript.BrandingPanel.SetActive(false);
			Scripts.gameManager.BackToMenu();
			break;
		case "GameOverBackToTournamentMenuButton":
			Scripts.interfaceScript.gameOverPanel.SetActive(false);
			Scripts.interfaceScript.BrandingPanel.SetActive(false);
			Scripts.gameManager.BackToTournamentMenu();
			break;
		}
	}
	
	public void OnReleaseButton(GameObject go)
	{
		OnReleaseButton(go.name);
	}
	
	/// <summary>
	/// Only the throw button has release behaviour; every other name is just logged.
	/// </summary>
	public void OnReleaseButton(string aButtonName)
	{
		Debug.Log("Interface OnReleaseButton received: " + aButtonName);
		
		switch (aButtonName)
		{
		case "ThrowButton":
			throwButtonHold = false;
			Scripts.aimpointScript.DisableAccuracy();
			Scripts.playerManager.ReleaseDartCurrentPlayer();
			break;
		}
	}
	
	/// <summary>
	/// Copy of the ThrowButton press case for callers without a name; change the two together.
	/// </summary>
	public void HoldThrowButton()
	{
		throwButtonHold = true;
		Scripts.aimpointScript.EnableAccuracy();
		Scripts.cameraScript.ZoomInToAimpoint();
	}
	
	/// <summary>
	/// Copy of the ThrowButton release case for callers without a name.
	/// </summary>
	public void ReleaseThrowButton()
	{
		throwButtonHold = false;
		Scripts.aimpointScript.DisableAccuracy();
		Scripts.playerManager.ReleaseDartCurrentPlayer();
	}
}
