// Stand-in for the Unity engine's built-in components and assets, as plain state: nothing is drawn
// or heard. Animation remembers the clip playing, AudioSource the last clip it played, ParticleSystem
// whether it is playing, LineRenderer its points.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum PlayMode { StopSameLayer, StopAll }
	public enum WrapMode { Default, Once, Loop }

	public class AnimationState {
		public float speed = 1, length;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name] {
			get {
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
				return state;
			}
		}
		public bool Play () { playing = "default"; return true; }
		public bool Play (string animation, PlayMode mode) { playing = animation; return true; }
		public void CrossFade (string animation, float fadeLength, PlayMode mode) { playing = animation; }
		public void Rewind (string name) {}
		public void Stop () { playing = null; }
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip, lastPlayed;
		public int timesPlayed;
		public void Play () { PlayOneShot(clip); }
		public void PlayOneShot (AudioClip clip) {
			lastPlayed = clip;
			timesPlayed++;
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class ParticleSystem : Component {
		public float duration = 1;
		double stopAt = -1;
		// Plays for its duration, in scaled time.
		public bool isPlaying { get { return Engine.time < stopAt; } }
		public void Play () { stopAt = Engine.time + duration; }
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		Material own;
		// Each renderer has a material of its own.
		public Material material {
			get { return own ?? (own = new Material { name = name }); }
			set { own = value; }
		}
	}

	public class LineRenderer : Renderer {
		readonly Vector3[] points = new Vector3[2];
		public float startWidth, endWidth;
		public void SetPosition (int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition (int index) { return points[index]; }
		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) {}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {}
}
