/*
 * In the menu, spawns a dartboard behind the how-to-play panel on enable, spins it slowly in
 * Update and destroys it on disable. Outside the menu it does nothing, and in menu mode Update
 * relies on OnEnable having run first.
 */
using UnityEngine;

public class HowToPlayPanel : MonoBehaviour {

    public GameObject dartBoard;

    void OnEnable()
    {
        if (GameData.gameType == GameData.GameType.MENU)
        {
            dartBoard = (GameObject)Instantiate(Resources.Load("Prefabs/DartBoard_Prefab", typeof(GameObject)));
            dartBoard.transform.position = new Vector3(0, -15, 35);
        }
    }

    void OnDisable()
    {
        if (GameData.gameType == GameData.GameType.MENU)
        {
            Destroy(dartBoard);
        }
    }

    // Update is called once per frame
    void Update () {
        if (GameData.gameType == GameData.GameType.MENU)
        {
            dartBoard.transform.Rotate(0, 0, -(3.0f * Time.deltaTime));
        }
	}
}
