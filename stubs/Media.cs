// Stand-in for the engine's art, sound and effects: plain records (Renderer, Material, Texture,
// Font, GUIText, Animation, AudioSource, Light, Projector, particles), plus Screen and Debug.
// Nothing here draws, plays sound or moves an object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }

	public class Material : Object, ICloneable
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = Color.white;

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }

		public object Clone()
		{
			Material m = new Material { name = name, color = color };
			foreach (KeyValuePair<string, Texture> t in textures) m.textures[t.Key] = t.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material assigned;
		[NonSerialized] bool own;

		/// <summary>The renderer's own copy of its material, made on first use as the engine does.</summary>
		public Material material
		{
			get { if (!own && assigned != null) { assigned = (Material)assigned.Clone(); own = true; } return assigned; }
			set { assigned = value; own = false; }
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public Material material;
		public Vector2 pixelOffset;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length = 1;
		internal bool playing;
		internal Action<Transform> first, last;	// the poses of the clip's first and last frames, set on the object that plays it
		internal Action<Transform, float> frames;	// the pose at a time, for a clip whose frames in between move it
	}

	/// <summary>Named states whose time runs at their speed while they play, for their length.</summary>
	public class Animation : Behaviour
	{
		internal States states = new States();

		internal class States : List<AnimationState>, ICloneable
		{
			public object Clone()
			{
				States copy = new States();
				copy.AddRange(this.Select(s => new AnimationState { name = s.name, time = s.time, speed = s.speed, length = s.length, playing = s.playing, first = s.first, last = s.last, frames = s.frames }));
				return copy;
			}
		}

		/// <summary>Plays the default clip when the object is first switched on; off unless the host's
		/// scene says the clip plays by itself.</summary>
		public bool playAutomatically;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.FirstOrDefault(x => x.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name });
				return s;
			}
		}

		/// <summary>Gives a clip its length (the host's art data; clips are 1 s long otherwise) and,
		/// where its frames leave the object somewhere else, what its last frame sets (played
		/// forward) and its first frame sets (played backward).</summary>
		public void AddClip(string name, float length, Action<Transform> lastFrame = null, Action<Transform> firstFrame = null)
		{
			this[name].length = length;
			this[name].last = lastFrame;
			this[name].first = firstFrame;
		}

		/// <summary>Gives a clip its length and the pose its frame at each time sets, where the object
		/// moves in between (up, and down again by the end).</summary>
		public void AddClip(string name, float length, Action<Transform, float> frames)
		{
			this[name].length = length;
			this[name].frames = frames;
		}

		/// <summary>The default clip: the first state.</summary>
		public AnimationClip clip { get { return new AnimationClip { name = Default, length = this[Default].length }; } }
		string Default { get { return states.Count > 0 ? states[0].name : "default"; } }

		public bool Play() { return Play(Default); }
		public bool Play(string name)
		{
			foreach (AnimationState other in states) other.playing = false;
			AnimationState s = this[name];
			if (s.speed >= 0 && s.time >= s.length) s.time = 0;
			if (s.speed < 0 && s.time <= 0) s.time = s.length;
			s.playing = true;
			return true;
		}
		public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; s.playing = false; s.time = 0; }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
		public void Sample() { }
		public bool IsPlaying(string name) { return this[name].playing; }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Where(s => s.playing))
			{
				s.time += dt * s.speed;
				if (s.time > s.length || s.time < 0) { s.playing = false; s.time = Math.Max(0, Math.Min(s.time, s.length)); (s.speed > 0 ? s.last : s.first)?.Invoke(transform); }
				s.frames?.Invoke(transform, s.time);
			}
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	/// <summary>Plays nothing; a clip counts as playing for its length in real time.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pan;
		public bool loop, ignoreListenerVolume;
		float playedAt = -1;

		public bool isPlaying { get { return playedAt >= 0 && clip != null && (loop || Time.realtimeSinceStartup < playedAt + clip.length); } }
		public void Play() { playedAt = Time.realtimeSinceStartup; }
		public void Stop() { playedAt = -1; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }

		/// <summary>The last effect played, for the host's screen and tests.</summary>
		public AudioClip lastOneShot;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Light : Behaviour { }

	public class Projector : Behaviour
	{
		public Material material;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEnergy;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public static class Screen
	{
		public static bool fullScreen;
		public static int width = 800, height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine(message); }
	}
}
