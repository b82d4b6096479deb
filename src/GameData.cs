/*
 * Holds the game-wide settings and progress as statics, and moves them to and from PlayerPrefs
 * under keys that start with "_". Match settings, names and flags are plain fields. The tournament
 * is four name lists (16, 8, 4 and 2) plus a winner; each round pairs adjacent entries, moves the
 * player on automatically and picks a random winner for pairs of CPUs. Achievements live in a list
 * of structs, which is rebuilt on every change and saved. InitAchievements must run before any
 * other achievement method, and the tournament updates need lists already built by Create or Load.
 */
using UnityEngine;
using System.Collections.Generic;

public class	GameData	: MonoBehaviour
{
	public enum GameType
	{
		MENU = 1,
		MENUTOURNAMENT = 2,
		PRACTICE = 3,
		SINGLEMATCH = 4,
		TOURNAMENT = 5,
		TWOPLAYER = 6
	}
	
	public static string version = "1.5.2";
	/// <summary>
	/// Starts at MENU.
	/// </summary>
	public static GameType gameType = GameType.MENU;
	
	public static bool 	gameLaunched = false;
	public static int		gamesPlayed;
	
	public static int		playerCount = 2;
	public static int		gameTargetPoints = 301;
	public static int		gameTargetLegs = 2;
	public static int		gameTargetSets = 1;
	
	public static int tournamentTargetPoints = 501;
	public static int tournamentTargetLegs = 3;
	public static int tournamentTargetSets = 2;
	public static string tournamentCurrentCPU = string.Empty;
	
	public static string	gameDifficulty = "Medium";
	public static string	tournamentDifficulty = "Easy";
	
	public static string	playerName = "Player";
	public static string	player2Name = "Player 2";
	
	public static int		playerDartFlight = 3;
	public static int		playerThrowStyle = 1;	
	public static int		playerDartBase = 3;
	
	/// <summary>
	/// AudioManager flips this on M and copies it onto every source it creates.
	/// </summary>
	public static bool		muteAllSound = false;
	
	/// <summary>
	/// CameraScript and DartScript return early from Update while this is set.
	/// </summary>
	public static bool		paused = false;
	
	public static int		numberOfPlays = 0;
	
	public static int		playerArmTexture;
	
	/// <summary>
	/// A value type: an element read from a List is a copy, which is why the update methods rebuild
	/// the list instead of editing in place.
	/// </summary>
	public struct			AchievementStruct
	{
		public string			achievementTitle;
		public int 				target;
		public int 				progress;
	}
	
	//Tournament vars
	public static string tournamentInTournament = "False";
	/// <summary>
	/// Entries 2k and 2k+1 form a match, and its winner goes to index k of the next smaller list.
	/// </summary>
	public static List<string> tournamentBest16;
	public static List<string> tournamentBest8;
	public static List<string> tournamentBest4;
	public static List<string> tournamentBest2;
	public static string	tournamentWinner;
	
	public static List<AchievementStruct> achievements;
	
	/// <summary>
	/// Persists only these five match values; the tournament and achievement data are written by
	/// their own methods.
	/// </summary>
	public static void	SetAndSaveData()
	{
		PlayerPrefs.SetInt("_gameTargetPoints", gameTargetPoints);
		PlayerPrefs.SetInt("_gameTargetLegs", gameTargetLegs);
		PlayerPrefs.SetInt("_gameTargetSets", gameTargetSets);
		PlayerPrefs.SetString("_gameDifficulty", gameDifficulty);
		PlayerPrefs.SetInt("_numberOfPlays", numberOfPlays);		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Writes blanks to PlayerPrefs without calling Save, so they reach disk at the next Save or on
	/// a normal quit.
	/// </summary>
	public static void ResetTournamentData()
	{
		tournamentBest16						= new List<string>();
		tournamentBest8							= new List<string>();
		tournamentBest4							= new List<string>();
		tournamentBest2							= new List<string>();
		tournamentWinner						= string.Empty;
		for(int i = 0; i < 16; ++i)
		{
			tournamentBest16.Add(string.Empty);	
		}
		for(int i = 0; i < 8; ++i)
		{
			tournamentBest8.Add(string.Empty);	
		}
		for(int i = 0; i < 4; ++i)
		{
			tournamentBest4.Add(string.Empty);	
		}
		for(int i = 0; i < 2; ++i)
		{
			tournamentBest2.Add(string.Empty);	
		}
		tournamentWinner						= string.Empty;
		
		for(int i = 0; i < 16; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest16-" + i, tournamentBest16[i]);
		}
		for(int i = 0; i < 8; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest8-" + i, tournamentBest8[i]);
		}
		for(int i = 0; i < 4; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest4-" + i, tournamentBest4[i]);
		}
		for(int i = 0; i < 2; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest2-" + i, tournamentBest2[i]);
		}		
		PlayerPrefs.SetString("_tournamentWinner", tournamentWinner);
		
		tournamentInTournament					= "False";	
		PlayerPrefs.SetString("_tournamentInTournament", tournamentInTournament);
	}
	
	public static void CreateNewTournamentData()
	{
		tournamentBest16						= new List<string>();
		tournamentBest8							= new List<string>();
		tournamentBest4							= new List<string>();
		tournamentBest2							= new List<string>();
		tournamentWinner						= string.Empty;
		// 15 CPU names, then the player is inserted at a random index from 0 to 14, giving 16
		// entries. For example, Insert(3) yields CPU 1 to CPU 3, the player, then CPU 4 to CPU 15,
		// so the player never starts at index 15.
		for(int i = 0; i < 15; ++i)
		{
			tournamentBest16.Add("CPU " + (i + 1));	
		}
		tournamentBest16.Insert(Random.Range(0, 15), playerName);
		for(int i = 0; i < 8; ++i)
		{
			tournamentBest8.Add(string.Empty);	
		}
		for(int i = 0; i < 4; ++i)
		{
			tournamentBest4.Add(string.Empty);	
		}
		for(int i = 0; i < 2; ++i)
		{
			tournamentBest2.Add(string.Empty);	
		}
		tournamentWinner						= string.Empty;
		
		for(int i = 0; i < 16; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest16-" + i, tournamentBest16[i]);
		}
		for(int i = 0; i < 8; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest8-" + i, tournamentBest8[i]);
		}
		for(int i = 0; i < 4; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest4-" + i, tournamentBest4[i]);
		}
		for(int i = 0; i < 2; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest2-" + i, tournamentBest2[i]);
		}
		PlayerPrefs.SetString("_tournamentWinner", tournamentWinner);
		
		tournamentInTournament	= "True";		
		PlayerPrefs.SetString("_tournamentInTournament", tournamentInTournament);
		
		PlayerPrefs.Save();
	}
	
	public static void UpdateToBest8TournamentData()
	{		
		int index = 0;
		// When the player is in a pair, the player advances; otherwise one of the two CPUs is
		// chosen at random. For example, i = 4 picks index 4 or 5 for slot 2.
		for(int i = 0; i < 16; i += 2)
		{
			tournamentBest8[index] = playerName;
			if(tournamentBest16[i] != playerName && tournamentBest16[i + 1] != playerName)
			{
				tournamentBest8[index] = tournamentBest16[Random.Range(i, i + 2)];
			}
			++index;
		}
		
		for(int i = 0; i < 8; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest8-" + i, tournamentBest8[i]);
		}		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Same pairing rule, taking the 8 quarter-finalists to 4.
	/// </summary>
	public static void UpdateToBest4TournamentData()
	{		
		int index = 0;
		for(int i = 0; i < 8; i += 2)
		{
			tournamentBest4[index] = playerName;
			if(tournamentBest8[i] != playerName && tournamentBest8[i + 1] != playerName)
			{
				tournamentBest4[index] = tournamentBest8[Random.Range(i, i + 2)];
			}
			++index;
		}
		
		for(int i = 0; i < 4; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest4-" + i, tournamentBest4[i]);
		}		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Same pairing rule, taking 4 semi-finalists to the 2 finalists.
	/// </summary>
	public static void UpdateToBest2TournamentData()
	{		
		int index = 0;
		for(int i = 0; i < 4; i += 2)
		{
			tournamentBest2[index] = playerName;
			if(tournamentBest4[i] != playerName && tournamentBest4[i + 1] != playerName)
			{
				tournamentBest2[index] = tournamentBest4[Random.Range(i, i + 2)];
			}
			++index;
		}
		
		for(int i = 0; i < 2; ++i)
		{
			PlayerPrefs.SetString("_tournamentBest2-" + i, tournamentBest2[i]);
		}		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// The winner is set to the player. The achievement update also saves the achievements through
	/// SaveAchievementData.
	/// </summary>
	public static void UpdateToWinnerTournamentData()
	{
		tournamentWinner = playerName;		
		PlayerPrefs.SetString("_tournamentWinner", tournamentWinner);
		PlayerPrefs.Save();
		
		UpdateAchievement("Tournament Winner");
	}
	
	/// <summary>
	/// Rebuilds every list from PlayerPrefs; keys never written read back as empty strings.
	/// </summary>
	public static void LoadTournamentData()
	{		
		tournamentBest16						= new List<string>();
		tournamentBest8							= new List<string>();
		tournamentBest4							= new List<string>();
		tournamentBest2							= new List<string>();
		tournamentWinner						= string.Empty;
		for(int i = 0; i < 16; ++i)
		{
			tournamentBest16.Add(PlayerPrefs.GetString("_tournamentBest16-" + i));	
		}
		for(int i = 0; i < 8; ++i)
		{
			tournamentBest8.Add(PlayerPrefs.GetString("_tournamentBest8-" + i));	
		}
		for(int i = 0; i < 4; ++i)
		{
			tournamentBest4.Add(PlayerPrefs.GetString("_tournamentBest4-" + i));	
		}
		for(int i = 0; i < 2; ++i)
		{
			tournamentBest2.Add(PlayerPrefs.GetString("_tournamentBest2-" + i));	
		}
		tournamentWinner						= PlayerPrefs.GetString("_tournamentWinner");
		
		tournamentInTournament					= PlayerPrefs.GetString("_tournamentInTournament");		
	}
	
	/// <summary>
	/// Resets the list to ten entries with zero progress. Each title is also part of that entry's
	/// PlayerPrefs keys, so renaming one orphans its saved values.
	/// </summary>
	public static void InitAchievements()
	{
		achievements = new List<AchievementStruct>();
		AchievementStruct temp;
		
		temp.achievementTitle = "My First Dart";
		temp.target = 1;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "Win 25 Matches";
		temp.target = 25;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "Tournament Winner";
		temp.target = 1;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "20 Triple 20";
		temp.target = 20;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "Hit The Bull";
		temp.target = 1;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "180 Expert";
		temp.target = 10;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "170 Checkout";
		temp.target = 1;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "Double 10 Maniac";
		temp.target = 15;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "Score No Score";
		temp.target = 1;
		temp.progress = 0;
		achievements.Add(temp);
		
		temp.achievementTitle = "Beat A Friend";
		temp.target = 1;
		temp.progress = 0;
		achievements.Add(temp);
	}
	
	/// <summary>
	/// Writes the in-memory values without saving. Called straight after InitAchievements, it
	/// overwrites any stored progress with zeros.
	/// </summary>
	public static void SetupAchievementData()
	{
		foreach(AchievementStruct achievement in achievements)
		{
			PlayerPrefs.SetInt("_achievement" + achievement.achievementTitle + "Target", achievement.target);
			PlayerPrefs.SetInt("_achievement" + achievement.achievementTitle + "Progress", achievement.progress);
		}
	}
	
	/// <summary>
	/// Titles come from the current list, so InitAchievements must run first. Missing keys read as
	/// 0, and a target of 0 equals progress 0, which UpdateAchievement treats as complete.
	/// </summary>
	public static void LoadAchievementData()
	{
		List<AchievementStruct> newList = new List<AchievementStruct>();
		
		for(int i = 0; i < achievements.Count; ++i)
		{		
			AchievementStruct newStruct;
			newStruct.target 		= PlayerPrefs.GetInt("_achievement" + achievements[i].achievementTitle + "Target");
			newStruct.progress		= PlayerPrefs.GetInt("_achievement" + achievements[i].achievementTitle + "Progress");
			newStruct.achievementTitle	= achievements[i].achievementTitle;
			
			newList.Add(newStruct);
		}
		
		achievements = newList;
	}
	
	public static void SaveAchievementData()
	{
		foreach(AchievementStruct achievement in achievements)
		{
			PlayerPrefs.SetInt("_achievement" + achievement.achievementTitle + "Target", achievement.target);
			PlayerPrefs.SetInt("_achievement" + achievement.achievementTitle + "Progress", achievement.progress);
		}
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Adds one to the named achievement's progress, up to its target. Reaching the target shows
	/// the panel and plays "Achievement" once, because later calls find progress equal to target.
	/// For example, 24/25 becomes 25/25 and is shown. An unknown name leaves the list unchanged,
	/// but it is still saved.
	/// </summary>
	public static void UpdateAchievement(string aName)
	{		
		bool showAchievement = false;
		List<AchievementStruct> newList = new List<AchievementStruct>();
		
		for(int i = 0; i < achievements.Count; ++i)
		{
			AchievementStruct newStruct;
			newStruct.target 				= achievements[i].target;
			newStruct.progress				= achievements[i].progress;
			newStruct.achievementTitle		= achievements[i].achievementTitle;
			
			if(newStruct.achievementTitle == aName)
			{
				if(newStruct.progress != newStruct.target)
				{
					++newStruct.progress;
					newStruct.progress = Mathf.Clamp(newStruct.progress, 0, newStruct.target);
					if(newStruct.progress == newStruct.target)
					{
						// Needs Scripts.interfaceScript and Scripts.audioManager to be set when a
						// target is reached.
						Scripts.interfaceScript.interfacePanelScript.ShowAchievement(newStruct.achievementTitle);
						Scripts.audioManager.PlaySFX("Achievement", 1, 0);
						showAchievement = true;
					}
				}
			}
			
			newList.Add(newStruct);
		}
		
		achievements = newList;
		
		SaveAchievementData();
	}
	
	public static void OnApplicationPause(bool aPaused)
	{
		
	}
}
