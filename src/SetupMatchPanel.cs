/*
 * Match setup screen. On enable it spawns a spinning dartboard, which is destroyed on disable,
 * titles itself from GameData.gameType and hides the difficulty row for practice and two-player
 * modes. UpdateLabels then shows the current points, legs, sets and difficulty. InterfaceScript
 * calls UpdateLabels again after each setting change.
 */
using UnityEngine;

public class SetupMatchPanel : MonoBehaviour
{
	public GameObject dartBoard;
	
	public UILabel GameModeText;
	
	public UILabel PointsText;
	public UILabel LegsText;
	public UILabel SetsText;
	public UILabel DoublesText;
	public UILabel DifficultyText;
	
	public GameObject DifficultyTitle;
	public GameObject DifficultyRoot;
	
	private void Awake()
	{
		Scripts.setupMatchPanel = this;
	}
	
	private void OnEnable()
	{
		dartBoard = (GameObject)Instantiate(Resources.Load("Prefabs/DartBoard_Prefab", typeof(GameObject)));
		dartBoard.transform.position = new Vector3(15f, 0.0f, 35.0f);
		
		// The panel is reused across modes, so the row is shown again first; without this, it
		// would stay hidden after a practice or two-player visit.
		DifficultyRoot.SetActive(true);
		DifficultyTitle.SetActive(true);
		
		// Kept as the title for any mode without a case, such as MENU.
		string gameModeLabel = "Game Mode";
		switch (GameData.gameType)
		{
		case GameData.GameType.PRACTICE:
			gameModeLabel = "Practice";
			DifficultyRoot.SetActive(false);
			DifficultyTitle.SetActive(false);
			break;
		case GameData.GameType.SINGLEMATCH:
			gameModeLabel = "Single Match";
			break;
		case GameData.GameType.TOURNAMENT:
			gameModeLabel = "Tournament Match";
			break;
		case GameData.GameType.TWOPLAYER:
			gameModeLabel = "Two Player";
			DifficultyRoot.SetActive(false);
			DifficultyTitle.SetActive(false);
			break;
		}
		GameModeText.text = gameModeLabel;
		
		UpdateLabels();
	}
	
	private void OnDisable()
	{		
		Destroy(dartBoard);
	}
	
	private void Update()
	{
		dartBoard.transform.Rotate(0, 0, -(3.0f * Time.deltaTime));
	}
	
	public void UpdateLabels()
	{
		PointsText.text = "Points: " + GameData.gameTargetPoints.ToString();
		
		LegsText.text = "Legs: " + GameData.gameTargetLegs.ToString();
		SetsText.text = "Sets: " + GameData.gameTargetSets.ToString();
		
		DifficultyText.text = GameData.gameDifficulty;
	}
}
