/*
 * Builds one progress bar per entry in GameData.achievements each time the panel is enabled, and
 * destroys them all when it is disabled, so the list is rebuilt from current progress on every
 * opening. In the menu it also spawns a slowly spinning dartboard behind the panel: OnEnable
 * creates it, Update rotates it and OnDisable destroys it, so Update relies on OnEnable having run
 * first in menu mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementsPanel : MonoBehaviour {

	public GameObject dartBoard;
	public GameObject AchievementBar;
	public GameObject topAnchor;
	/// <summary>
	/// Holds the bars created by OnEnable so OnDisable can destroy them; without it, toggling the
	/// panel would stack duplicate bars.
	/// </summary>
	private List<GameObject> achievementBarList;

	// Use this for initialization
	void Awake () {
		achievementBarList = new List<GameObject>();
	}

	void OnEnable(){
		if (GameData.gameType == GameData.GameType.MENU) {
			dartBoard = (GameObject)Instantiate (Resources.Load ("Prefabs/DartBoard_Prefab", typeof(GameObject)));
			dartBoard.transform.position = new Vector3 (0, -15, 35);
		}

		// Each bar first moves 50 units down, so the first sits at y = -120 under topAnchor, the
		// second at -170, and so on.
		float pos = -70.0f;
		foreach (GameData.AchievementStruct a in GameData.achievements) {
			pos -= 50.0f;
			GameObject pBar = Instantiate(AchievementBar);
			pBar.transform.parent = topAnchor.transform;
			pBar.transform.localPosition = new Vector3(30.0f,pos,0.0f);
			pBar.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
			
			pBar.transform.FindChild("Title").GetComponent<UILabel>().text = a.achievementTitle;
			pBar.transform.FindChild("Progres").GetComponent<UILabel>().text = a.progress.ToString() + " / " + a.target.ToString();
			// The Achieved marker is shown only when progress equals target exactly.
			if(a.progress == a.target){
				pBar.transform.FindChild("Achieved").gameObject.SetActive(true);
			}else{
				pBar.transform.FindChild("Achieved").gameObject.SetActive(false);
			}
			achievementBarList.Add(pBar);
		}
	}

	void OnDisable(){
		foreach(GameObject a in achievementBarList){
			Destroy(a);
		}
		achievementBarList.Clear();
		if (GameData.gameType == GameData.GameType.MENU) {
			Destroy(dartBoard);		
		}
	}

	// Update is called once per frame
	void Update () {
		if (GameData.gameType == GameData.GameType.MENU) {
			dartBoard.transform.Rotate(0,0,-(3.0f*Time.deltaTime));
		}
	}
}
