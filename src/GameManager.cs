/*
 * Sets up a match and drives its turn loop. Start registers the players and loads the stage prefab
 * for the chosen game type, then spawns the arm, board and a hidden aim point. Update runs a small
 * state machine: a two-second pre-game countdown, then NONE starts the current player's turn and
 * parks in PLAYERTURN until PlayerTurnFinished is called, which hides the arm and starts
 * WAITFORDELAY. When that delay runs out the match either ends with the game-over panel or clears
 * darts and loops back to NONE.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// PLAYERTURN and GAMEOVER do nothing in Update; PLAYERTURN is left only through an outside
    /// call to PlayerTurnFinished.
    /// </summary>
    public enum GameState {
        PLAYERTURN = 1,
        PREGAMESTART = 2,
        NONE = 3,
        WAITFORDELAY = 4,
        GAMEOVER = 5
    };
    public GameState gameState = GameState.PREGAMESTART;

    public GameObject dartStage;
    public GameObject dartBoard;
    public GameObject aimpoint;
    public GameObject arm;
    /// <summary>
    /// Seconds left before the first turn; set to 2 in Start and counted down only while not
    /// paused.
    /// </summary>
    float preStartGameDelay;
	/// <summary>
	/// Seconds left in WAITFORDELAY, as passed to PlayerTurnFinished.
	/// </summary>
	private float delay;

	private void Awake()
	{
		// Set in Awake, before any Start runs, so scripts in the loaded scene can reach this
		// manager through Scripts.gameManager.
		Scripts.gameManager = this; 
	}

    // Use this for initialization
    void Start()
    {
        // Every listed mode adds the human player first; a type without a case adds no players and
        // leaves dartStage unset.
        switch (GameData.gameType)
        {
            case GameData.GameType.PRACTICE:
                Scripts.playerManager.AddPlayer(GameData.playerName, "PLAYER");
                dartStage = (GameObject)Instantiate(Resources.Load("Prefabs/GarageStage_Prefab", typeof(GameObject)));
                dartStage.transform.position = new Vector3(0, -68, 176);
                break;
            case GameData.GameType.SINGLEMATCH:
                Scripts.playerManager.AddPlayer(GameData.playerName, "PLAYER");
                // The CPU's display name is the difficulty value followed by " CPU".
                Scripts.playerManager.AddPlayer(GameData.gameDifficulty + " CPU", "CPU");
                Scripts.audioManager.PlaySFX("CrowdSmall",0.65f,-1);
                dartStage = (GameObject)Instantiate(Resources.Load("Prefabs/BarStage_Prefab", typeof(GameObject)));
                dartStage.transform.position = new Vector3(0, -68, 176);
                break;
            case GameData.GameType.TOURNAMENT:
                Scripts.playerManager.AddPlayer(GameData.playerName, "PLAYER");
                Scripts.playerManager.AddPlayer(GameData.tournamentCurrentCPU, "CPU");
                Scripts.audioManager.PlaySFX("CrowdMedium", 0.65f,-1);
                dartStage =(GameObject) Instantiate(Resources.Load("Prefabs/ChampionshipStage_Prefab", typeof(GameObject)));
                dartStage.transform.position = new Vector3(0, -68, 176);
                break;
            case GameData.GameType.TWOPLAYER:
                Scripts.playerManager.AddPlayer(GameData.playerName, "PLAYER");
                Scripts.playerManager.AddPlayer(GameData.player2Name, "PLAYER");
                dartStage = (GameObject)Instantiate(Resources.Load("Prefabs/BarStage_Prefab", typeof(GameObject)));
                dartStage.transform.position = new Vector3(0, -68, 176);
                break;
        }

        arm = (GameObject)Instantiate(Resources.Load("Prefabs/arm_Prefab", typeof(GameObject)));
        arm.transform.position = new Vector3(0, -60, 115);
        Scripts.armScript.UpdateArmMaterial();

        dartBoard = (GameObject)Instantiate(Resources.Load("Prefabs/DartBoard_Prefab", typeof(GameObject)));
        dartBoard.transform.position = new Vector3(0, 20, 170);

        aimpoint = (GameObject)Instantiate(Resources.Load("Prefabs/Aimpoint_Prefab", typeof(GameObject)));
        // The aim point starts hidden; nothing in this class shows it.
        aimpoint.SetActive(false);

        Scripts.interfaceScript.interfacePanel.SetActive(true);
		// Stops tournament disco emission at start; for other modes DisableDisco returns at once.
		DisableDisco();
        preStartGameDelay = 2.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, every countdown freezes because no deltaTime is subtracted.
        if (GameData.paused)
        {
            return;
        }
        switch (gameState)
        {
            case GameState.PREGAMESTART:
                preStartGameDelay -= Time.deltaTime;
                // Clamped to zero before moving on; at 60 fps the 2-second wait takes about 120
                // frames.
                if (preStartGameDelay <= 0)
                {
                    preStartGameDelay = 0;
                    gameState = GameState.NONE;
                }
                break;

            case GameState.NONE:
                // NONE lasts one frame: it starts the current player's turn and moves to
                // PLAYERTURN so the turn is not started again on the next frame.
                Scripts.playerManager.CurrentPlayerMakeTurn();
                gameState = GameState.PLAYERTURN;
                break;

            case GameState.WAITFORDELAY :
                delay -= Time.deltaTime;
                if (delay <= 0)
                {
                    delay = 0;
                    // The win check waits for the delay, so the last darts stay visible for aDelay
                    // seconds before the game-over panel appears.
                    if (Scripts.playerManager.HasAPlayerWonTheMatch())
                    {
                        gameState = GameState.GAMEOVER;
                        Scripts.interfaceScript.interfacePanel.SetActive(false);
                        Scripts.interfaceScript.gameOverPanel.SetActive(true);
                    }
                    else
                    {
                        // Clearing the darts and showing the arm again before returning to NONE
                        // readies the board for the next turn.
                        Scripts.playerManager.DeleteAllPlayersDarts();
                        Scripts.armScript.Show();
                        gameState = GameState.NONE;
                    }
                }
                break;
            case GameState.PLAYERTURN:
                break;

                case GameState.GAMEOVER:
                break;
        }
    }

    /// <summary>
    /// Both return methods set the game type before loading scene 0; the menu panels check for MENU
    /// to decide whether to spawn their dartboard, and the loader panel covers the screen during
    /// the load.
    /// </summary>
    public void BackToMenu() {             
        GameData.gameType = GameData.GameType.MENU;
        Scripts.interfaceScript.LoaderPanel.SetActive(true);
        Application.LoadLevel(0);
        
    }
    public void BackToTournamentMenu()
    {
        GameData.gameType = GameData.GameType.MENUTOURNAMENT;
        Scripts.interfaceScript.LoaderPanel.SetActive(true);
        Application.LoadLevel(0);

    }

    /// <summary>
    /// Ends a turn by hiding the arm and starting the WAITFORDELAY countdown; an aDelay of 0
    /// resolves on the next unpaused Update, since any deltaTime drives it to zero or below.
    /// </summary>
    public void PlayerTurnFinished(float aDelay)
    {
		Scripts.armScript.Hide();
		delay = aDelay;
		gameState = GameState.WAITFORDELAY;
			
    }

    /// <summary>
    /// Emission is turned on only in tournaments, for every particle system under the object named
    /// Disco, but DisableDisco is scheduled two seconds later in every mode and returns early
    /// outside tournaments.
    /// </summary>
    public void EnableDisco()
    {
        if (GameData.gameType == GameData.GameType.TOURNAMENT)
        {
            ParticleSystem[] disco = GameObject.Find("Disco").GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem d in disco)
            {
                d.enableEmission = true;
            }
        }
        Invoke("DisableDisco", 2f);
    }

    public void DisableDisco()
    {
        if (GameData.gameType != GameData.GameType.TOURNAMENT)
        {
            return;
        }
        // Needs an active object named Disco in the scene; otherwise GameObject.Find returns null
        // and this line throws.
        ParticleSystem[] disco = GameObject.Find("Disco").GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem d in disco)
        {
            d.enableEmission = false;
        }
    }
}
