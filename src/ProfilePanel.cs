/*
 * Profile screen. On enable it copies both names, the dart sprite and the chosen hand from
 * GameData into the widgets and spawns a spinning dartboard, which is destroyed on disable.
 * InterfaceScript calls the Update methods after saving each change, so the screen stays in step
 * with GameData.
 */
using UnityEngine;

public class ProfilePanel : MonoBehaviour
{
	public UILabel PlayerName;
	public UILabel Player2Name;
	
	public GameObject Hand1;
	public GameObject Hand2;
	public GameObject Hand3;
	
	public UISprite Dart;
	
	public GameObject dartBoard;
	
	private void Awake()
	{
		Scripts.profilePanel = this;
	}
	
	private void OnEnable()
	{
		PlayerName.text = GameData.playerName;
		Player2Name.text = GameData.player2Name;
		
		Dart.spriteName = "Dart" + GameData.playerDartFlight.ToString();
		
		UpdateHands();
		
		dartBoard = (GameObject)Instantiate(Resources.Load("Prefabs/DartBoard_Prefab", typeof(GameObject)));
		dartBoard.transform.position = new Vector3(-15f, 0.0f, 35.0f);
	}
	
	/// <summary>
	/// Shows exactly one hand for arm texture 0, 1 or 2; any other value leaves all three hands as
	/// they were.
	/// </summary>
	public void UpdateHands()
	{
		switch (GameData.playerArmTexture)
		{
		case 0:
			Hand1.SetActive(true);
			Hand2.SetActive(false);
			Hand3.SetActive(false);
			break;
		case 1:
			Hand1.SetActive(false);
			Hand2.SetActive(true);
			Hand3.SetActive(false);
			break;
		case 2:
			Hand1.SetActive(false);
			Hand2.SetActive(false);
			Hand3.SetActive(true);
			break;
		}
	}
	
	public void UpdatePlayerName()
	{
		PlayerName.text = GameData.playerName;
	}
	
	public void UpdatePlayer2Name()
	{
		Player2Name.text = GameData.player2Name;
	}
	
	/// <summary>
	/// Flight 3 gives the sprite name Dart3; with the 1..8 clamp in InterfaceScript, sprites Dart1
	/// to Dart8 are needed.
	/// </summary>
	public void UpdateDart()
	{
		Dart.spriteName = "Dart" + GameData.playerDartFlight.ToString();
	}
	
	private void Update()
	{
		dartBoard.transform.Rotate(0, 0, -(3.0f * Time.deltaTime));
	}
	
	private void OnDisable()
	{		
		Destroy(dartBoard);
	}
}
