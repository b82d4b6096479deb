/*
 * Stand-in for the Unity engine's renderers, materials, animations, audio and particle systems.
 * Nothing is drawn and nothing is heard: each keeps the values that the scripts set, so that they
 * can be seen.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string aName, Vector2 anOffset)
		{
			offsets[aName] = anOffset;
		}

		public Vector2 GetTextureOffset(string aName)
		{
			return offsets.ContainsKey(aName) ? offsets[aName] : Vector2.zero;
		}

		internal override Object Copy()
		{
			Material copy = (Material)base.Copy();
			copy.offsets = new Dictionary<string, Vector2>(offsets);
			return copy;
		}
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

		public void AddClip(AnimationClip aClip, string aName)
		{
			clips[aName] = aClip;
		}

		public AnimationClip GetClip(string aName)
		{
			return clips.ContainsKey(aName) ? clips[aName] : null;
		}

		public bool Play(string aName)
		{
			return clips.ContainsKey(aName);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public int priority;
		public float volume = 1f;
		public float pitch = 1f;
		public float minDistance;
		public float dopplerLevel;
		public bool mute;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			// This stub sets isPlaying and never clears it, unlike Unity, where isPlaying turns
			// false once a clip that does not loop has finished.
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
}
