// Stand-in for the Unity engine's art and sound: renderers, materials, textures, animations, audio
// and particles hold their values and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public sealed class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		[NonSerialized] Material own;

		// Each renderer (and each copy of it) works on its own copy of the material, as in the engine.
		public Material material
		{
			get
			{
				if (own == null) own = shared == null ? new Material { name = "Default" } : new Material { name = shared.name, color = shared.color, mainTexture = shared.mainTexture };
				return own;
			}
			set { shared = value; own = null; }
		}
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
	public enum QueueMode { CompleteOthers, PlayNow }

	public sealed class AnimationClip : Object
	{
		public float length = 0.5f;
	}

	public sealed class AnimationState
	{
		public AnimationClip clip = new AnimationClip();
		public float time, speed = 1;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
	}

	// Clips are placeholders 0.5 s long; playing them moves nothing.
	public sealed class Animation : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { clip = new AnimationClip { name = name } };
				return s;
			}
		}
		public bool Play(string animation) { return true; }
		public void CrossFade(string animation, float fadeLength) { }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return this[animation]; }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class ParticleSystem : Component
	{
		public float startLifetime = 5;
		public Color startColor = Color.white;
	}
}
