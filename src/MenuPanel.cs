/*
 * Main menu panel. Each time it is enabled, it shows the branding panel, spawns a dartboard that
 * spins at 3 degrees per second and is destroyed on disable, and starts menu music unless a source
 * is still held.
 */
using UnityEngine;

public class MenuPanel : MonoBehaviour
{
	public AudioSource menuMusic;
	public GameObject dartBoard;
	
	private void Awake()
	{	
		Scripts.menuPanel = this;
	}
	
	private void Start()
	{
		Input.simulateMouseWithTouches = true;
		
		if (GameData.numberOfPlays > 1 && GameData.gameLaunched == false)
		{
			GameData.gameLaunched = true;
		}
	}

	private void OnEnable()
	{
		Scripts.interfaceScript.BrandingPanel.SetActive(true);
		
		dartBoard = (GameObject)Instantiate(Resources.Load("Prefabs/DartBoard_Prefab", typeof(GameObject)));
		dartBoard.transform.position = new Vector3(0.0f, 16f, 50.0f);
		
		// The source also reads as null after InterfaceScript destroys it, because Unity compares
		// destroyed objects equal to null. A live source is reused, so re-enabling the menu does
		// not start a second track.
		if (menuMusic == null)
		{
			menuMusic = Scripts.audioManager.PlayMusic("MenuMusic", 0.5f);
		}
		
		Debug.Log("enable");
	}
	
	private void OnDisable()
	{		
		Destroy(dartBoard);
	}
	
	private void Update()
	{
		dartBoard.transform.Rotate(0, 0, -(3.0f * Time.deltaTime));
	}
}
