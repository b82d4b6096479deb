/*
 * Plays sound effects and music by adding a new AudioSource component to its own GameObject for
 * each request. Each source is kept in one of two lists so that a mute toggle reaches every live
 * source. Sound effects schedule their own destruction, while music loops until something removes
 * it. Every 60 frames the lists are pruned of destroyed sources, and pressing M flips
 * GameData.muteAllSound. The instance is registered only in Start, so Scripts.audioManager is null
 * during other scripts' Awake.
 */
using UnityEngine;
using System.Collections.Generic;


[RequireComponent (typeof(AudioListener))]
public class AudioManager : MonoBehaviour 
{
	/// <summary>
	/// Counted in frames, not seconds: at 60 fps the lists are pruned once a second, and at 30 fps
	/// every two seconds.
	/// </summary>
	private const int	LIST_CLEAN_TIME = 60;
	
	List<AudioSource>	pSFXAudioSources;
	List<AudioSource>	pMusicAudioSources;
	
	int		pCleanLists = LIST_CLEAN_TIME;
		
	void	Awake()
	{
		pSFXAudioSources	= new List<AudioSource>();
		pMusicAudioSources	= new List<AudioSource>();
	}
	
	// Use this for initialization
	void 	Start () 
	{
		Scripts.audioManager = this;	
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// GetKeyUp fires only on the release frame, so holding M toggles the mute state once.
		if(Input.GetKeyUp(KeyCode.M))
		{
			GameData.muteAllSound = !GameData.muteAllSound;
			if(GameData.muteAllSound)
			{
				MuteSFX(true);
				MuteMusic(true);				
			}
			else
			{
				MuteSFX(false);
				MuteMusic(false);				
			}
		}
		
		pCleanLists--;
		if(pCleanLists <= 0)
		{
			pCleanLists	= LIST_CLEAN_TIME;
			CleanAudioSourcesList();
		}
	}
	
	public AudioSource	PlaySFX(string aSource, float aVolume, int aLoop)
	{
		// The "as" cast yields null when the path is missing or is not an audio clip.
		AudioClip		clip 			= Resources.Load("Audio/SFX/" + aSource) as AudioClip;
		AudioSource		audioSource		= gameObject.AddComponent<AudioSource>();			
		
		// In Unity a lower priority number wins, so music (1) is kept ahead of effects (10) when
		// voices run out.
		audioSource.priority				= 10;
		audioSource.clip					= clip;
		audioSource.volume					= aVolume;
		audioSource.minDistance				= 50;
		audioSource.dopplerLevel			= 0;
		// New sources start with the current global mute state, so a sound started while muted
		// stays silent.
		audioSource.mute					= GameData.muteAllSound;		
		
		
		// aLoop 0 plays once; a positive value loops; a negative value loops and, skipping the
		// Destroy below, lives on.
		if(aLoop != 0)
		{
			audioSource.loop				= true;
		}
		
		if(aLoop >= 0)
		{
			// The component is destroyed after the clip plays aLoop+1 times, e.g. a 2 s clip with
			// aLoop 1 is removed at 4 s. A missing clip loads as null and this throws.
			Destroy(audioSource, clip.length * (aLoop + 1));
		}
		
		audioSource.Play();	
		
		// After Destroy the list still holds the reference, but Unity's overloaded null check then
		// reports it as null, which the pruning loops rely on.
		pSFXAudioSources.Add(audioSource);
	
		return audioSource;
	}
	
	public AudioSource PlayMusic(string aSource, float aVolume)
	{
		AudioClip		clip 				= Resources.Load("Audio/Music/" + aSource) as AudioClip;
		AudioSource		audioSource			= gameObject.AddComponent<AudioSource>();			
		
		audioSource.priority				= 1;
		audioSource.clip					= clip;
		audioSource.volume					= aVolume;
		audioSource.minDistance				= 50;
		audioSource.dopplerLevel			= 0;
		audioSource.mute					= GameData.muteAllSound;
		audioSource.loop					= true;
		
		audioSource.Play();	
		
		pMusicAudioSources.Add(audioSource);
	
		return audioSource;
	}
	
	public void MuteSFX(bool aMuted)
	{
		AudioSource	tempAudioSource;
		int	count = pSFXAudioSources.Count;
		// The loop walks backwards so RemoveAt never shifts an index the loop has yet to visit.
		for(int i = count - 1; i >= 0; --i)
		{
			tempAudioSource			= pSFXAudioSources[i];
			if(tempAudioSource != null)
			{
				tempAudioSource.mute	= aMuted;
			}
			else
			{
				pSFXAudioSources.RemoveAt(i);
			}
		}
	}
	
	public void MuteMusic(bool aMuted)
	{
		AudioSource	tempAudioSource;
		int	count = pMusicAudioSources.Count;
		for(int i = count - 1; i >= 0; --i)
		{
			tempAudioSource			= pMusicAudioSources[i];
			if(tempAudioSource != null)
			{
				tempAudioSource.mute	= aMuted;
			}
			else
			{
				pMusicAudioSources.RemoveAt(i);
			}
		}
	}
	
	/// <summary>
	/// Applies the same backward null-pruning as the mute methods to both lists, without changing
	/// any mute state.
	/// </summary>
	void	CleanAudioSourcesList()
	{	
		int	count = pSFXAudioSources.Count;
		AudioSource	tempAudioSource;
		for(int i = count - 1; i >= 0; --i)
		{
			tempAudioSource			= pSFXAudioSources[i];
			if(tempAudioSource == null)
			{
				pSFXAudioSources.RemoveAt(i);
			}	
		}
		
		
		count = pMusicAudioSources.Count;
		for(int i = count - 1; i >= 0; --i)
		{
			tempAudioSource			= pMusicAudioSources[i];
			if(tempAudioSource == null)
			{
				pMusicAudioSources.RemoveAt(i);
			}	
		}
	}
}
