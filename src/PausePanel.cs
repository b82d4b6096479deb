/*
 * Fills the pause screen when it is shown. The retry button is visible only in single matches, and
 * each player's name and match statistics are written into labels under playerStatics. When no
 * player manager is registered, the retry state is still set but no statistics are written.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{
	public GameObject playerStatics;
	public GameObject retryButton;

	private void OnEnable()
	{
		if (GameData.gameType != GameData.GameType.SINGLEMATCH)
		{
			retryButton.SetActive(false);
		}
		else
		{
			retryButton.SetActive(true);
		}
		
		if (Scripts.playerManager != null)
		{
			foreach (PlayerController pc in Scripts.playerManager.players)
			{
				int playerNumber = pc.playerID;
				
				// Labels are found by composed names: player ID 2 with Average gives
				// Player2Average. FindChild returns null for a missing child, so every player ID
				// needs all eight labels present.
				playerStatics.transform.FindChild("Player" + playerNumber + "PlayerName").GetComponent<UILabel>().text = pc.playerName;
				playerStatics.transform.FindChild("Player" + playerNumber + "Average").GetComponent<UILabel>().text = pc.averagePoints.ToString();
				playerStatics.transform.FindChild("Player" + playerNumber + "100").GetComponent<UILabel>().text = pc.hundredDarts.ToString();
				playerStatics.transform.FindChild("Player" + playerNumber + "140").GetComponent<UILabel>().text = pc.hundredFortyDarts.ToString();
				playerStatics.transform.FindChild("Player" + playerNumber + "180").GetComponent<UILabel>().text = pc.hundredAndEightys.ToString();
				playerStatics.transform.FindChild("Player" + playerNumber + "Checkout").GetComponent<UILabel>().text = pc.highestCheckOut.ToString();
				playerStatics.transform.FindChild("Player" + playerNumber + "Legs").GetComponent<UILabel>().text = pc.legsWon.ToString();
				playerStatics.transform.FindChild("Player" + playerNumber + "Sets").GetComponent<UILabel>().text = pc.setsWon.ToString();
			}
		}
	}
}
