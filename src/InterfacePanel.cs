/*
 * Builds and updates the in-match scoreboard HUD. Init, run on the first enable only, creates one
 * player bar per registered player stacked 34 units apart, sizes the white background to fit them,
 * labels the game mode and target sets and legs, and places the turn indicator on player 1. Other
 * scripts then push state through the Set and Put methods, which take 1-based player numbers, and
 * through short-lived popups that destroy themselves after a few seconds. Most public methods do
 * nothing while this component is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class InterfacePanel : MonoBehaviour {

	public GameObject CenterBar;
	public GameObject TopBar;
	public GameObject PlayerBar;
	public GameObject BottomBar;
	public GameObject TurnIndicator;
	public GameObject TopLeftAnchor;
	public UILabel PointsThisTurn;
	public GameObject Checkout;
	public GameObject Message;
    public GameObject PointsMessage;
    public GameObject FadeOutWhite;
    public GameObject PlayerButtons;
    public GameObject GameShotBar;
    public GameObject SetShotBar;
    public GameObject NoScoreBar;
	public GameObject Achievement;
    public UISprite Dart1;
    public UISprite Dart2;
    public UISprite Dart3;
    public UISprite Dart4;
	public GameObject PauseButton;

	//private local vars
    private int playerCount;
	/// <summary>
	/// The single turn indicator instance, moved between bars by SetTurnOfPlayer.
	/// </summary>
	private GameObject pTurnIndicator;
	private Vector3 pTurnIndicatorTargetPosition;
	/// <summary>
	/// Index i holds player i+1's bar, which is why the per-player methods subtract 1.
	/// </summary>
	private List<GameObject> PlayerBars;
	/// <summary>
	/// Guards Init so disabling and re-enabling the panel neither duplicates bars nor replays the
	/// applause.
	/// </summary>
	private bool initialized;


	// Use this for initialization
	void Awake () {

        // Registered in Awake so other scripts can reach this panel through
        // Scripts.interfaceScript.
        Scripts.interfaceScript.interfacePanelScript = this;

	}

	void OnEnable(){
		if(initialized == false)
			Init();
	}

	void Init(){
        Scripts.audioManager.PlaySFX("Applause1", 1f, 0);
	   	initialized = true;
        // The count is read once; players added after the first enable get no bar.
        playerCount = Scripts.playerManager.players.Count;
        PlayerBars = new List<GameObject>();

        TopBar.transform.localPosition = Vector3.zero;
        for (int i = 0; i < playerCount; i++)
        {

            GameObject lPBar = Instantiate(PlayerBar);
            lPBar.transform.parent = TopBar.transform.parent;
            // Bars stack downward: player 1 at y = -28, player 2 at -62, player 3 at -96.
            lPBar.transform.localPosition = new Vector3(0, -(28 + (i * 34)), 0);
            lPBar.transform.localScale = new Vector3(1, 1, 1);
            lPBar.transform.FindChild("TextPlayerName").GetComponent<UILabel>().text = Scripts.playerManager.players[i].playerName;
            PlayerBars.Add(lPBar);
		}
		PointsThisTurn.text = string.Empty;
        // The bottom bar sits one step below the last bar: with 2 players, -(2*34+28) = -96.
        BottomBar.transform.localPosition = new Vector3(0,-(((playerCount)*34)+28),0);
		// Game types without a case, such as two-player, keep the generic "Game Mode" label.
		string lGame = "Game Mode";
        switch (GameData.gameType)
        {
            case GameData.GameType.PRACTICE:
                lGame = "Practice";
                break;
            case GameData.GameType.SINGLEMATCH:
                lGame = "Single Match";
                break;
            case GameData.GameType.TOURNAMENT:
                // Tournament difficulty names the round; Easy, like any unlisted value, shows Best
                // 16.
                string lStage = "Best 16";
                switch (GameData.tournamentDifficulty)
                {
                    case "Medium":
                        lStage = "Quarter Final";
                        break;
                    case "Hard":
                        lStage = "Semi Final";
                        break;
                    case "Extreme":
                        lStage = "Final";
                        break;
                }
                lGame = "Tournament Match - " + lStage;
                break;
        }
		
		BottomBar.transform.FindChild("TextGame").GetComponent<UILabel>().text = lGame;
        // Background height covers the bars plus one extra row: 2 players give 3*34+28 = 130, and
        // the shadow is 2 wider and 4 taller, 402 by 134.
        TopBar.transform.FindChild("WhiteBar").localScale = new Vector3(400, (((playerCount + 1) * 34) + 28), 1);
        TopBar.transform.FindChild("WhiteBarShadow").localScale = new Vector3(402, (((playerCount + 1) * 34) + 32), 1);
        if (GameData.gameType == GameData.GameType.TOURNAMENT)
        {
            TopBar.transform.FindChild("TextGameMode").GetComponent<UILabel>().text = GameData.tournamentTargetSets.ToString() + " Sets, " + GameData.tournamentTargetLegs.ToString() + " Legs";
        }
        else
        {
            TopBar.transform.FindChild("TextGameMode").GetComponent<UILabel>().text = GameData.gameTargetSets.ToString() + " Sets, " + GameData.gameTargetLegs.ToString() + " Legs";
        }
        pTurnIndicator = Instantiate(TurnIndicator);
        pTurnIndicator.transform.parent = TopBar.transform.parent;
		pTurnIndicator.transform.localScale = new Vector3(1,1,1);
        // The enabled check inside SetTurnOfPlayer passes here, so the indicator lands on player
        // 1's bar.
        SetTurnOfPlayer(1);
	}

    /// <summary>
    /// Dims the three dart icons to quarter alpha, then lights the first aDarts of them; zero or a
    /// negative count leaves all dim, 4 or more lights all three, and Dart4 is never changed.
    /// </summary>
    public void SetDartsOfPlayer(int aDarts)
    {
        Debug.Log("Show number of darts: " + aDarts);
        Dart1.alpha = 0.25f;
        Dart2.alpha = 0.25f;
        Dart3.alpha = 0.25f;
        switch (aDarts)
        {
            case 0:
                break;
            case 1:
                Dart1.alpha = 1;
                break;
            case 2:
                Dart1.alpha = 1;
                Dart2.alpha = 1;
                break;
            case 3:
                Dart1.alpha = 1;
                Dart2.alpha = 1;
                Dart3.alpha = 1;
                break;
        }
        if (aDarts >= 4)
        {
            Dart1.alpha = 1f;
            Dart2.alpha = 1f;
            Dart3.alpha = 1f;
        }
    }

    public void ShowExtraDartButton() { 
    }
    
    public void HideExtraDartButton() { 
    }
	
	/// <summary>
	/// aPlayer is 1-based; 0 or a number above the player count makes the list index throw.
	/// </summary>
	public void SetTurnOfPlayer(int aPlayer){
		if(enabled == false)
			return;
		pTurnIndicator.transform.position = PlayerBars[aPlayer - 1].transform.position;
        Scripts.audioManager.PlaySFX("PlayerSwitch", 0.3f, 0);
	}
	public void SetScoreOfPlayer(int aPlayer, int aScore){
		if(enabled == false)
			return;
		PlayerBars[aPlayer-1].transform.FindChild("TextPoints").GetComponent<UILabel>().text = aScore.ToString();
	}
	
	public void SetLegsOfPlayer(int aPlayer, int aLegs){
		if(enabled == false)
			return;
		PlayerBars[aPlayer-1].transform.FindChild("TextLegs").GetComponent<UILabel>().text = aLegs.ToString();
	}
	
	public void SetSetsOfPlayer(int aPlayer, int aSets){
		if(enabled == false)
			return;
		PlayerBars[aPlayer-1].transform.FindChild("TextSets").GetComponent<UILabel>().text = aSets.ToString();
	}

    /// <summary>
    /// Shows a banner over the given player's bar for 1.5 s with jingle and applause;
    /// PutSetShotForPlayer does the same with its own prefab, and PutNoScoreForPlayer does it
    /// without sound.
    /// </summary>
    public void PutGameShotForPlayer(int aPlayer)
    {
        if (enabled == false)
        {
            return;
        }
        Scripts.audioManager.PlaySFX("LegWonJingle", 1f, 0);
        Scripts.audioManager.PlaySFX("Applause2", 1f, 0);
        GameObject lGameShot = Instantiate(GameShotBar);
        lGameShot.transform.parent = TopBar.transform.parent;
        lGameShot.transform.localScale = new Vector3(1, 1, 1);
        // The world position is assigned after parenting, so the banner lines up with the bar
        // whatever the parent's transform.
        lGameShot.transform.position = PlayerBars[aPlayer - 1].transform.position;
        Destroy(lGameShot,1.5f);
    }

    public void PutSetShotForPlayer(int aPlayer)
    {
        if (enabled == false)
        {
            return;
        }
        Scripts.audioManager.PlaySFX("LegWonJingle", 1f, 0);
        Scripts.audioManager.PlaySFX("Applause2", 1f, 0);
        GameObject lSetShot = Instantiate(SetShotBar);
        lSetShot.transform.parent = TopBar.transform.parent;
        lSetShot.transform.localScale = new Vector3(1, 1, 1);
        lSetShot.transform.position = PlayerBars[aPlayer - 1].transform.position;
        Destroy(lSetShot, 1.5f);
    }

    public void PutNoScoreForPlayer(int aPlayer)
    {
        if (enabled == false)
        {
            return;
        }
        GameObject lNoScore = Instantiate(NoScoreBar);
        lNoScore.transform.parent = TopBar.transform.parent;
        lNoScore.transform.localScale = new Vector3(1, 1, 1);
        lNoScore.transform.position = PlayerBars[aPlayer - 1].transform.position;
        Destroy(lNoScore, 1.5f);
    }

    /// <summary>
    /// A flash overlay parented to this panel and removed after 1.5 s.
    /// </summary>
    public void ShowFadeOutWhite()
    {
        if (enabled == false)
        {
            return;
        }
        GameObject lWhite = Instantiate(FadeOutWhite);
        lWhite.transform.parent = transform;
        Destroy(lWhite, 1.5f);
    }

	/// <summary>
	/// Popups appear 170 units below the centre bar, their alpha tweens are played forward so each
	/// fades on its own, and they are destroyed after 3 s; overlapping calls stack at the same
	/// spot.
	/// </summary>
	public void ShowPoints(int aPoints){
		if(enabled == false)
			return;
		GameObject lBar = Instantiate (PointsMessage);
        lBar.transform.parent = CenterBar.transform;
		lBar.transform.localPosition = new Vector3(0,-170,0);
		lBar.transform.localScale = new Vector3(1,1,1);
        lBar.transform.FindChild("Points").GetComponent<UILabel>().text = aPoints + " Points";
		TweenAlpha[] lTweens = lBar.GetComponentsInChildren<TweenAlpha>();
		foreach(TweenAlpha t in lTweens){
			t.Play(true);
		}
		Destroy (lBar, 3);
	}

	public void ShowMessage(string aTitle, string aMessage){
		if(enabled == false)
			return;
		GameObject lBar = Instantiate (Message);
        lBar.transform.parent = CenterBar.transform;
		lBar.transform.localPosition = new Vector3(0,-170,0);
		lBar.transform.localScale = new Vector3(1,1,1);
        lBar.transform.FindChild("Title").GetComponent<UILabel>().text = aTitle;
        lBar.transform.FindChild("Message").GetComponent<UILabel>().text = aMessage;
		TweenAlpha[] lTweens = lBar.GetComponentsInChildren<TweenAlpha>();
		foreach(TweenAlpha t in lTweens){
			t.Play(true);
		}
		Destroy (lBar, 3);
	}

	/// <summary>
	/// Parented to the TopLeftAnchor of the always-on panel rather than to this panel, and kept 4 s
	/// while its position tweens play.
	/// </summary>
	public void ShowAchievement(string anAchievement){
		if(enabled == false)
			return;
		GameObject lBar = Instantiate (Achievement);
        lBar.transform.parent = Scripts.interfaceScript.alwaysOnPanel.transform.FindChild("TopLeftAnchor").transform;
		lBar.transform.localScale = new Vector3(1,1,1);
        lBar.transform.FindChild("AchievementName").GetComponent<UILabel>().text = anAchievement;
		TweenPosition[] lTweens = lBar.GetComponentsInChildren<TweenPosition>();
		foreach(TweenPosition t in lTweens){
			t.Play(true);
		}
		Destroy (lBar, 4);
	}
    /// <summary>
    /// Unlike most methods here, the checkout box ignores the enabled check and is shown or hidden
    /// by activating its object.
    /// </summary>
    public void ShowCheckout(string aText1, string aText2, string aText3) {
        Checkout.SetActive(true);
        Checkout.transform.FindChild("Text1").GetComponent<UILabel>().text = aText1;
        Checkout.transform.FindChild("Text2").GetComponent<UILabel>().text = aText2;
        Checkout.transform.FindChild("Text3").GetComponent<UILabel>().text = aText3;
    }
    public void HideCheckout() {
        Checkout.SetActive(false);
    }

	/// <summary>
	/// Only the pause button is toggled.
	/// </summary>
	public void HideButtons(){
		PauseButton.SetActive(false);
	}
	
	public void ShowButtons(){
		PauseButton.SetActive(true);
	}
}
