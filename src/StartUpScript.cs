/*
 * Sets up the game's startup state and opens the scene chosen by GameData.gameType. Awake
 * registers this instance in Scripts, adds an AudioManager, initializes achievements and loads
 * saved data, and Start shows the loader panel. StartScene later hides the loader, plays the
 * fade-out and opens a menu panel or adds the game managers. LoadData compares a stored version
 * marker with GameData.version to decide whether to read PlayerPrefs or seed them from the current
 * GameData values.
 */
using UnityEngine;

public class StartUpScript : MonoBehaviour
{
	public GameObject chartboost;
	
	private void Awake()
	{
		// Registered first so other scripts can reach this instance through Scripts.startUpScript.
		Scripts.startUpScript = this;
		
		gameObject.AddComponent<AudioManager>();
		
		// Runs before LoadData, so the achievement load or setup inside LoadData comes after this
		// initialization.
		GameData.InitAchievements();
		LoadData();
		
		// LoadData has already incremented the count, so the logged number includes the current
		// launch.
		Debug.Log("Number of plays: " + GameData.numberOfPlays);
	}
	
	private void Start()
	{
		Scripts.interfaceScript.LoaderPanel.SetActive(true);
	}
	
	/// <summary>
	/// Hides the loader and replays the fade, then branches on gameType. Both menu types show
	/// panels, and the four play types add GameManager and PlayerManager to this object. Any other
	/// value only gets the fade.
	/// </summary>
	public void StartScene()
	{
		Scripts.interfaceScript.LoaderPanel.SetActive(false);
		// Resetting first makes the tween start from its beginning on every call.
		Scripts.interfaceScript.fadeOut.GetComponent<TweenAlpha>().Reset();
		Scripts.interfaceScript.fadeOut.SetActive(true);
		Scripts.interfaceScript.fadeOut.GetComponent<TweenAlpha>().Play(true);
		
		switch(GameData.gameType)
		{
			case GameData.GameType.MENU:
				Scripts.interfaceScript.menuPanel.SetActive(true);
				break;
			case GameData.GameType.PRACTICE:
				gameObject.AddComponent<GameManager>();
				gameObject.AddComponent<PlayerManager>();
				break;
			case GameData.GameType.SINGLEMATCH:
				gameObject.AddComponent<GameManager>();
				gameObject.AddComponent<PlayerManager>();
				break;
			case GameData.GameType.MENUTOURNAMENT:
				Scripts.interfaceScript.menuPanel.SetActive(true);
				Scripts.interfaceScript.menuPanel.SetActive(false);
				Scripts.interfaceScript.tournamentPanel.SetActive(true);
				break;
			case GameData.GameType.TOURNAMENT:
				gameObject.AddComponent<GameManager>();
				gameObject.AddComponent<PlayerManager>();
				break;
			case GameData.GameType.TWOPLAYER:
				gameObject.AddComponent<GameManager>();
				gameObject.AddComponent<PlayerManager>();
				break;
		}
	}
	
	/// <summary>
	/// Hides the panels and fade-in that StartScene or menus may have shown, and brings back the
	/// loader.
	/// </summary>
	public void ShowLoader()
	{
		Scripts.interfaceScript.menuPanel.SetActive(false);
		Scripts.interfaceScript.tournamentPanel.SetActive(false);
		Scripts.interfaceScript.fadeIn.SetActive(false);
		Scripts.interfaceScript.LoaderPanel.SetActive(true);
	}
	
	private void LoadData()
	{
		// The marker holds the version string written at the last seeding. A missing key or a
		// different version takes the else branch.
		string isSaveDataPresent = PlayerPrefs.GetString("_isSaveDataPresent");
		
		if(isSaveDataPresent == GameData.version)
		{
			GameData.gameTargetPoints = PlayerPrefs.GetInt("_gameTargetPoints");
			GameData.gameTargetLegs = PlayerPrefs.GetInt("_gameTargetLegs");
			GameData.gameTargetSets = PlayerPrefs.GetInt("_gameTargetSets");
			GameData.gameDifficulty = PlayerPrefs.GetString("_gameDifficulty");
			
			GameData.numberOfPlays = PlayerPrefs.GetInt("_numberOfPlays");
			
			GameData.LoadTournamentData();
			GameData.LoadAchievementData();
			
			GameData.playerName = PlayerPrefs.GetString("_playerName");
			GameData.player2Name = PlayerPrefs.GetString("_player2Name");
			GameData.playerArmTexture = PlayerPrefs.GetInt("_playerArmTexture");
			GameData.playerThrowStyle = PlayerPrefs.GetInt("_playerThrowStyle");
			GameData.playerDartFlight = PlayerPrefs.GetInt("_playerDartFlight");
			GameData.playerDartBase = PlayerPrefs.GetInt("_playerDartBase");
			
		}
		else
		{
			// Seeds PlayerPrefs from the in-memory GameData values. After a version change, this
			// replaces the previously saved settings.
			isSaveDataPresent = GameData.version;
			PlayerPrefs.SetString("_isSaveDataPresent", isSaveDataPresent);
			
			PlayerPrefs.SetInt("_gameTargetPoints", GameData.gameTargetPoints);
			PlayerPrefs.SetInt("_gameTargetLegs", GameData.gameTargetLegs);
			PlayerPrefs.SetInt("_gameTargetSets", GameData.gameTargetSets);
			PlayerPrefs.SetString("_gameDifficulty", GameData.gameDifficulty);
			
			PlayerPrefs.SetInt("_numberOfPlays", GameData.numberOfPlays);
			
			GameData.ResetTournamentData();
			
			GameData.SetupAchievementData();
			
			//Setting Player Name
			PlayerPrefs.SetString("_playerName", GameData.playerName);
			PlayerPrefs.SetString("_player2Name", GameData.player2Name);
			PlayerPrefs.SetInt("_playerArmTexture", GameData.playerArmTexture);
			PlayerPrefs.SetInt("_playerThrowStyle", GameData.playerThrowStyle);
			PlayerPrefs.SetInt("_playerDartFlight", GameData.playerDartFlight);
			PlayerPrefs.SetInt("_playerDartBase", GameData.playerDartBase);
			
			PlayerPrefs.Save();
		}
		
		// Runs on both branches. For example, a loaded count of 4 becomes 5 and is saved at once.
		GameData.numberOfPlays++;
		
		PlayerPrefs.SetInt("_numberOfPlays", GameData.numberOfPlays);
		PlayerPrefs.Save();
	}
	
	private void OnApplicationPause(bool aPaused)
	{
		GameData.OnApplicationPause(aPaused);
	}
}
