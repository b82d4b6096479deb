/*
 * Builds a tournament bracket on enable from GameData's Best 16, Best 8, Best 4 and Best 2 name
 * arrays. It clones the Match prefab under Center for each match, and clones a Winner prefab when
 * a winner is set. While building, it colours the player's name red. For each round the player
 * appears in, it writes that round's difficulty, target points, sets, legs and opposing name into
 * GameData, and later rounds overwrite earlier ones. Every clone is kept in matchList so OnDisable
 * can destroy it, and Update pans the view by mouse drag, easing Center's anchor toward Offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class TournamentPanel : MonoBehaviour
{
	public GameObject	nextMatchButton;
	public GameObject	newTournamentButton;
	public GameObject	Match;
	public GameObject	Winner;
	public GameObject	Center;
	
	/// <summary>
	/// Holds every clone made in OnEnable so OnDisable can remove them all.
	/// </summary>
	private List<GameObject>	matchList;
	
	/// <summary>
	/// Target pixel offset for Center's anchor. It is set from the player's match position and
	/// moved by dragging, and Update eases the anchor toward it.
	/// </summary>
	private Vector2				Offset = Vector2.zero;
	/// <summary>
	/// Mouse position from the previous Update, used to compute the drag delta.
	/// </summary>
	private Vector3				oldMouse = Vector2.zero;
	private float				Scale = 1;
	
	private void Awake()
	{
		matchList = new List<GameObject>();
	}
	
	/// <summary>
	/// When not in a tournament, only the new-tournament button is shown and the bracket is not
	/// built.
	/// </summary>
	private void OnEnable()
	{
		if(GameData.tournamentInTournament == "True")
		{
			nextMatchButton.SetActive(true);
			newTournamentButton.SetActive(false);
		}
		else
		{
			nextMatchButton.SetActive(false);
			newTournamentButton.SetActive(true);
			return;
		}
		
		Scale = 1;
		// Applied to the anchor immediately. Later assignments to Offset only change the target
		// that Update eases toward.
		Offset = new Vector3(300,-250,0);
		Center.GetComponent<UIAnchor>().pixelOffset = Offset;
		
		int		index = 0;
		
		// Best 16 column at x -600. The y value c*120-240 gives -240, -120, 0 and so on up to 600.
		// Match c reads entries 2c and 2c+1, so the array needs 16 names.
		for(int c = 0 ; c < 8 ; c++)
		{
			GameObject Temp = Instantiate(Match);
			Temp.transform.parent = Center.transform;
			if(c < 8)
				Temp.transform.localPosition =  new Vector3(-600 , c * 120 - 240 , 0);
		
			Temp.transform.localScale = new Vector3(1,1,1);
			
			Temp.transform.FindChild("RoundName").gameObject.SetActive(false);
			
			// The forward line is shown only on the first match of each pair.
			if(c % 2 == 0)
				Temp.transform.FindChild("ForwardLine").gameObject.SetActive(true);
			else
				Temp.transform.FindChild("ForwardLine").gameObject.SetActive(false);
			
			// Only the last, topmost match of the column carries the round label.
			if(c == (8) - 1)
			{
				Temp.transform.FindChild("RoundName").gameObject.SetActive(true);
				Temp.transform.FindChild("RoundName").GetComponent<UILabel>().text = "Best 16";
			}
			
			
			Temp.transform.FindChild("Player1Name").GetComponent<UILabel>().text = GameData.tournamentBest16[index];
			Temp.transform.FindChild("Player2Name").GetComponent<UILabel>().text = GameData.tournamentBest16[index + 1];
			
			if(GameData.tournamentBest16[index] == GameData.playerName)
				Temp.transform.FindChild("Player1Name").GetComponent<UILabel>().color = Color.red;
			if(GameData.tournamentBest16[index + 1] == GameData.playerName)
				Temp.transform.FindChild("Player2Name").GetComponent<UILabel>().color = Color.red;
			
			if(GameData.tournamentBest16[index] == GameData.playerName || GameData.tournamentBest16[index + 1] == GameData.playerName)
			{
				// For example, a match at (-600, 120) gives (1200, -240), then (1200, -140) after
				// the added (0, 100).
				Offset = new Vector2(Temp.transform.localPosition.x * -1 * 2, Temp.transform.localPosition.y * -1 * 2);
				Offset = Offset + new Vector2(0,100);
				
				
				// Rounds are built in order, so the deepest round containing the player leaves its
				// settings and opponent in GameData.
				GameData.tournamentDifficulty = "Easy";
				GameData.tournamentTargetPoints = 301;
				GameData.tournamentTargetSets = 1;
				GameData.tournamentTargetLegs = 2;
				
				if(GameData.tournamentBest16[index] == GameData.playerName)
					GameData.tournamentCurrentCPU = GameData.tournamentBest16[index+1];
				else
					GameData.tournamentCurrentCPU = GameData.tournamentBest16[index];
			}
			
			Temp.transform.FindChild("BackLine").gameObject.SetActive(false);
			
			matchList.Add(Temp);
			index += 2;
		}
		
		index = 0;
		
		// Best 8 column. The y value c*240-180 gives -180, 60, 300 and 540. Each is midway between
		// the two Best 16 matches it follows, such as -180 between -240 and -120.
		for(int c = 0 ; c < 4 ; c++)
		{
			GameObject Temp = Instantiate(Match);
			Temp.transform.parent = Center.transform;
			if(c < 4)
				Temp.transform.localPosition =  new Vector3(-400 , c * 240 - 180 , 0);
		
			Temp.transform.localScale = new Vector3(1,1,1);
			
			Temp.transform.FindChild("RoundName").gameObject.SetActive(false);
			
			if(c == (4) - 1)
			{
				Temp.transform.FindChild("RoundName").gameObject.SetActive(true);
				Temp.transform.FindChild("RoundName").GetComponent<UILabel>().text = "Best 8";
			}
			
			if(c % 2 == 0)
				Temp.transform.FindChild("ForwardLine").gameObject.SetActive(true);
			else
				Temp.transform.FindChild("ForwardLine").gameObject.SetActive(false);
			
			Temp.transform.FindChild("Player1Name").GetComponent<UILabel>().text = GameData.tournamentBest8[index];
			Temp.transform.FindChild("Player2Name").GetComponent<UILabel>().text = GameData.tournamentBest8[index + 1];
			
			if(GameData.tournamentBest8[index] == GameData.playerName)
				Temp.transform.FindChild("Player1Name").GetComponent<UILabel>().color = Color.red;
			if(GameData.tournamentBest8[index + 1] == GameData.playerName)
				Temp.transform.FindChild("Player2Name").GetComponent<UILabel>().color = Color.red;
			
			if(GameData.tournamentBest8[index] == GameData.playerName || GameData.tournamentBest8[index + 1] == GameData.playerName)
			{
				Offset = new Vector2(Temp.transform.localPosition.x * -1 * 2, Temp.transform.localPosition.y * -1 * 2);
				Offset = Offset + new Vector2(0,100);
				
				
				GameData.tournamentDifficulty = "Medium";
				GameData.tournamentTargetPoints = 301;
				GameData.tournamentTargetSets = 1;
				GameData.tournamentTargetLegs = 2;
				
				if(GameData.tournamentBest8[index] == GameData.playerName)
					GameData.tournamentCurrentCPU = GameData.tournamentBest8[index+1];
				else
					GameData.tournamentCurrentCPU = GameData.tournamentBest8[index];
			}
			
			// This scale is set on all four Best 8 clones, including those whose forward line is
			// hidden.
			Temp.transform.FindChild("ForwardLine").transform.localScale = new Vector3(48,250,1);
			matchList.Add(Temp);
			index += 2;
		}
		
		index = 0;
		
		// Semi-finals at y -60 and 420, each midway between a pair of Best 8 matches.
		for(int c = 0 ; c < 2 ; c++)
		{
			GameObject Temp = Instantiate(Match);
			Temp.transform.parent = Center.transform;
			if(c < 2)
				Temp.transform.localPosition =  new Vector3(-200 , c * 480 - 60 , 0);
		
			Temp.transform.localScale = new Vector3(1,1,1);
			
			
			Temp.transform.FindChild("RoundName").gameObject.SetActive(false);
			
			if(c == (2) - 1)
			{
				Temp.transform.FindChild("RoundName").gameObject.SetActive(true);
				Temp.transform.FindChild("RoundName").GetComponent<UILabel>().text = "Semi Final";
			}
			
			if(c % 2 == 0)
				Temp.transform.FindChild("ForwardLine").gameObject.SetActive(true);
			else
				Temp.transform.FindChild("ForwardLine").gameObject.SetActive(false);
			
			Temp.transform.FindChild("Player1Name").GetComponent<UILabel>().text = GameData.tournamentBest4[index];
			Temp.transform.FindChild("Player2Name").GetComponent<UILabel>().text = GameData.tournamentBest4[index + 1];
			
			if(GameData.tournamentBest4[index] == GameData.playerName)
				Temp.transform.FindChild("Player1Name").GetComponent<UILabel>().color = Color.red;
			if(GameData.tournamentBest4[index + 1] == GameData.playerName)
				Temp.transform.FindChild("Player2Name").GetComponent<UILabel>().color = Color.red;
			
			if(GameData.tournamentBest4[index] == GameData.playerName || GameData.tournamentBest4[index + 1] == GameData.playerName)
			{
				Offset = new Vector2(Temp.transform.localPosition.x * -1 * 2, Temp.transform.localPosition.y * -1 * 2);
				Offset = Offset + new Vector2(0,100);
				
				GameData.tournamentDifficulty = "Hard";
				GameData.tournamentTargetPoints = 501;
				GameData.tournamentTargetSets = 1;
				GameData.tournamentTargetLegs = 2;
				
				if(GameData.tournamentBest4[index] == GameData.playerName)
					GameData.tournamentCurrentCPU = GameData.tournamentBest4[index+1];
				else
					GameData.tournamentCurrentCPU = GameData.tournamentBest4[index];
			}
			
			// The y scale is larger here than in the Best 8 column, which matches the wider 480
			// gap between the paired semi-finals.
			Temp.transform.FindChild("ForwardLine").transform.localScale = new Vector3(48,480+10,1);
			matchList.Add(Temp);
			index += 2;
		}
		
		// The final at (0, 180) sits midway between the semi-finals at -60 and 420, and shows
		// Best2 entries 0 and 1.
		GameObject Temp2 = Instantiate(Match);
		Temp2.transform.parent = Center.transform;
		Temp2.transform.localPosition =  new Vector3(0 , 180 , 0);
		
		Temp2.transform.localScale = new Vector3(1,1,1);
		
		Temp2.transform.FindChild("RoundName").GetComponent<UILabel>().text = "Final";
		
		Temp2.transform.FindChild("Player1Name").GetComponent<UILabel>().text = GameData.tournamentBest2[0];
		Temp2.transform.FindChild("Player2Name").GetComponent<UILabel>().text = GameData.tournamentBest2[1];
		
		if(GameData.tournamentBest2[0] == GameData.playerName)
			Temp2.transform.FindChild("Player1Name").GetComponent<UILabel>().color = Color.red;
		if(GameData.tournamentBest2[1] == GameData.playerName)
			Temp2.transform.FindChild("Player2Name").GetComponent<UILabel>().color = Color.red;
	
		if(GameData.tournamentBest2[0] == GameData.playerName || GameData.tournamentBest2[1] == GameData.playerName)
		{
			Offset = new Vector2(Temp2.transform.localPosition.x * -1 * 2, Temp2.transform.localPosition.y * -1 * 2);
			Offset = Offset + new Vector2(0,100);
			
			GameData.tournamentDifficulty = "Extreme";
			GameData.tournamentTargetPoints = 501;
			GameData.tournamentTargetSets = 1;
			GameData.tournamentTargetLegs = 2;
			
			if(GameData.tournamentBest2[0] == GameData.playerName)
				GameData.tournamentCurrentCPU = GameData.tournamentBest2[1];
			else
				GameData.tournamentCurrentCPU = GameData.tournamentBest2[0];
		}
		
		
		Temp2.transform.FindChild("ForwardLine").gameObject.SetActive(false);
		
		matchList.Add(Temp2);
		
		// The Winner clone goes to the right of the final, and the buttons swap to new tournament.
		// The offset works out to (-420, -360) plus (100, 100), which is (-320, -260).
		if(GameData.tournamentWinner != string.Empty)
		{
			GameObject Temp3 = Instantiate(Winner);
			Temp3.transform.parent = Center.transform;
			Temp3.transform.localPosition =  new Vector3(210 , 180 , 0);
			Temp3.transform.localScale = new Vector3(1,1,1);
			
			Temp3.transform.FindChild("Player1Name").GetComponent<UILabel>().text = GameData.tournamentWinner;
			nextMatchButton.SetActive(false);
			newTournamentButton.SetActive(true);
			Offset = new Vector2(Temp3.transform.localPosition.x * -1 * 2, Temp3.transform.localPosition.y * -1 * 2);
			Offset = Offset + new Vector2(100,100);
			
			matchList.Add(Temp3);
		}
	}
	
	/// <summary>
	/// Destroying and clearing here makes each enable rebuild from current GameData instead of
	/// stacking new clones over old ones.
	/// </summary>
	private void OnDisable()
	{
		foreach(GameObject g in matchList)
		{
			Destroy(g);
		}
		matchList.Clear();
	}
	
	private void Update()
	{
		if(Input.touchCount > 0)
     	{
        	if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
   			}
   		}
		
    	if(Input.GetMouseButton(0))
    	{
    		// oldMouse is refreshed every frame even while the button is up, so the first held
    		// frame adds only that frame's motion.
    		Vector3 delta = Input.mousePosition - oldMouse;
			Offset += new Vector2(delta.x, delta.y) * (Time.deltaTime * 400);
		}
		
		oldMouse = Input.mousePosition;
		
		// At a 0.016 s frame, the anchor covers about 0.32 of the remaining gap to Offset each
		// frame.
		Center.GetComponent<UIAnchor>().pixelOffset = Vector2.Lerp(Center.GetComponent<UIAnchor>().pixelOffset , Offset , Time.deltaTime * 20);
		
		// Set every frame, so the bracket shows at 2.5 regardless of the 1 assigned in OnEnable.
		Scale = 2.5f;
		
		Center.transform.localScale = new Vector3(Scale , Scale , 1);
	}
}
