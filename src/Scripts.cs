/*
 * A static registry of single scene scripts. Each field is filled by its own script, for example
 * ArmScript in Awake and AudioManager in Start, and stays null until then.
 */
using UnityEngine;


public class Scripts	: MonoBehaviour
{
	public static StartUpScript	startUpScript;
	public static AudioManager audioManager;
	public static MenuPanel	menuPanel;
	public static ProfilePanel profilePanel;
	public static GameManager gameManager;
	public static PlayerManager	playerManager;	
	public static AimpointScript aimpointScript;	
	public static InterfaceScript interfaceScript;
	public static SetupMatchPanel setupMatchPanel;
	public static ArmScript		armScript;
	public static CameraScript cameraScript;
}
