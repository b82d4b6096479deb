/*
 * Runs the end-of-match sequence when the panel is enabled: it counts the game, shows the branding
 * panel and starts one coroutine chosen by game type and by whether the human won. Each coroutine
 * follows the same one-second steps: winner or loser banner, then the filled-in statistics table,
 * then the interstitial step, then the button back to the main or tournament menu. A tournament
 * win first advances the tournament stage in GameData, and wins in single, tournament and
 * two-player matches count toward the match-win achievement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverPanel : MonoBehaviour {

	public GameObject dartsWinner;
	public GameObject dartsLoser;
	public GameObject playerStatics;
	public GameObject playerStaticsRoot;
	public GameObject backToMenuButton;
	public GameObject backToTournamentMenuButton;

	void OnEnable () {
        Scripts.interfaceScript.BrandingPanel.SetActive(true);
        // Incremented on every enable, so re-enabling the panel counts another game.
        GameData.gamesPlayed++;
		// Game types without a case start no coroutine, so no banner, statistics or menu button
		// appear.
		switch (GameData.gameType) {
		case GameData.GameType.PRACTICE :
			StartCoroutine(GameOverPractice());
			break;
		case GameData.GameType.SINGLEMATCH:
            if(Scripts.playerManager.IsPlayerTheWinner()){
			    StartCoroutine(GameOverSingleMatchWin());
            }else{
                StartCoroutine(GameOverSingleMatchLose());
            }
			break;
		case GameData.GameType.TOURNAMENT:
                if (Scripts.playerManager.IsPlayerTheWinner()) {
                    StartCoroutine(GameOverTournamentMatchWin());
                } else {
                    StartCoroutine(GameOverTournamentMatchLose());
                }
			break;
        case GameData.GameType.TWOPLAYER:
            // Two-player matches always show the winner banner without checking which player won.
            StartCoroutine(GameOverSingleMatchWin());
            // Counted at once, while the coroutine also counts "Win 25 Matches" three seconds
            // later, so a two-player game updates both achievements.
            GameData.UpdateAchievement("Beat A Friend");
            break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void ShowStatistics(){
		playerStaticsRoot.SetActive(true);
	}

	/// <summary>
	/// Fills one table row per PlayerController, picking labels by its playerID: playerID 2 writes
	/// to Player2PlayerName, Player2Average and so on; an ID with no matching child makes FindChild
	/// return null and the label lookup throw.
	/// </summary>
	private void UpdateStatistics(){

        if (Scripts.playerManager != null)
        {
            foreach (PlayerController p in Scripts.playerManager.players)
            {
                int n = p.playerID;
                playerStatics.transform.FindChild("Player" + n + "PlayerName").GetComponent<UILabel>().text = p.playerName;
                playerStatics.transform.FindChild("Player" + n + "Average").GetComponent<UILabel>().text = p.averagePoints.ToString();
                playerStatics.transform.FindChild("Player" + n + "100").GetComponent<UILabel>().text = p.hundredDarts.ToString();
                playerStatics.transform.FindChild("Player" + n + "140").GetComponent<UILabel>().text = p.hundredFortyDarts.ToString();
                playerStatics.transform.FindChild("Player" + n + "180").GetComponent<UILabel>().text = p.hundredAndEightys.ToString();
                playerStatics.transform.FindChild("Player" + n + "Checkout").GetComponent<UILabel>().text = p.highestCheckOut.ToString();
                playerStatics.transform.FindChild("Player" + n + "Legs").GetComponent<UILabel>().text = p.legsWon.ToString();
                playerStatics.transform.FindChild("Player" + n + "Sets").GetComponent<UILabel>().text = p.setsWon.ToString();
            }
        }
		// Practice has a single player, so every second-row label is blanked.
		if (GameData.gameType == GameData.GameType.PRACTICE) {
			playerStatics.transform.FindChild("Player2PlayerName").GetComponent<UILabel>().text = string.Empty;
			playerStatics.transform.FindChild("Player2Average").GetComponent<UILabel>().text = string.Empty;
			playerStatics.transform.FindChild("Player2100").GetComponent<UILabel>().text = string.Empty;
			playerStatics.transform.FindChild("Player2140").GetComponent<UILabel>().text = string.Empty;
			playerStatics.transform.FindChild("Player2180").GetComponent<UILabel>().text = string.Empty;
			playerStatics.transform.FindChild("Player2Checkout").GetComponent<UILabel>().text = string.Empty;
			playerStatics.transform.FindChild("Player2Legs").GetComponent<UILabel>().text = string.Empty;
			playerStatics.transform.FindChild("Player2Sets").GetComponent<UILabel>().text = string.Empty;
		}
	}

	/// <summary>
	/// Timeline: statistics at 1 s, interstitial step at 2 s, menu button at 3 s, measured with
	/// WaitForSeconds in scaled time.
	/// </summary>
	IEnumerator GameOverPractice(){
		yield return new WaitForSeconds(1.0f);
		UpdateStatistics();
		ShowStatistics();
		yield return new WaitForSeconds(1.0f);
		ShowInterstitial();
		yield return new WaitForSeconds(1.0f);
		backToMenuButton.SetActive(true);
        
	}

	IEnumerator GameOverSingleMatchLose(){
		
		dartsLoser.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		
		UpdateStatistics();
		ShowStatistics();
		yield return new WaitForSeconds(1.0f);
		ShowInterstitial();
		yield return new WaitForSeconds(1.0f);
		backToMenuButton.SetActive(true);
	}
	/// <summary>
	/// Deactivating the panel's GameObject stops this coroutine, so the achievement at the 3-second
	/// mark is only counted if the panel stays active that long.
	/// </summary>
	IEnumerator GameOverSingleMatchWin(){
		
		dartsWinner.SetActive(true);
        Scripts.audioManager.PlaySFX("DartsWinner", 0.7f, 0);
		yield return new WaitForSeconds(1.0f);
		
		UpdateStatistics();
		ShowStatistics();
		yield return new WaitForSeconds(1.0f);
		ShowInterstitial();
		yield return new WaitForSeconds(1.0f);
		GameData.UpdateAchievement("Win 25 Matches");
		backToMenuButton.SetActive(true);
	}
	IEnumerator GameOverTournamentMatchLose(){
		
		dartsLoser.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		
		UpdateStatistics();
		ShowStatistics();
		yield return new WaitForSeconds(1.0f);
		ShowInterstitial();
		yield return new WaitForSeconds(1.0f);
		backToTournamentMenuButton.SetActive(true);
	}
	/// <summary>
	/// Tournament difficulty doubles as the current round: a win moves GameData to the next round's
	/// data, so winning on Easy, shown as Best 16 in the match HUD, leads to Best 8; any other
	/// string changes nothing.
	/// </summary>
	IEnumerator GameOverTournamentMatchWin(){
		switch (GameData.tournamentDifficulty) {
			case "Easy":
				GameData.UpdateToBest8TournamentData();
				break;
			case "Medium":
				GameData.UpdateToBest4TournamentData();
				break;
			case "Hard":
				GameData.UpdateToBest2TournamentData();
				break;
			case "Extreme":
				GameData.UpdateToWinnerTournamentData();
				break;
		}
		dartsWinner.SetActive(true);
        Scripts.audioManager.PlaySFX("DartsWinner", 0.7f, 0);
		yield return new WaitForSeconds(1.0f);

		UpdateStatistics();
		ShowStatistics();
		yield return new WaitForSeconds(1.0f);
		ShowInterstitial();
		yield return new WaitForSeconds(1.0f);
		GameData.UpdateAchievement("Win 25 Matches");
		backToTournamentMenuButton.SetActive(true);
	}

	private void ShowInterstitial(){
	}
}
