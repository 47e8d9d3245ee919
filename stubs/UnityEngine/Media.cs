// Engine stand-in (not Unity): sound, animation, light, particles, text and GUI. Nothing plays or
// draws: each prints one line when a player would hear or see it start.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>A blank placeholder: a name and a length in seconds.</summary>
	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		float level = 1;
		bool silent, playing, heard;
		double started;

		public float volume { get { return level; } set { level = value; Heard(); } }
		public bool mute { get { return silent; } set { silent = value; Heard(); } }
		public bool isPlaying { get { return playing && clip != null && (loop || Host.now - started < clip.length); } }

		public void Play() { playing = true; started = Host.now; heard = false; Heard(); }
		public void Stop() { playing = false; heard = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) {
			if (!silent && level * volumeScale > 0) Host.Say(gameObject.path + ": sound " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Say("sound " + clip.name + " at " + position); }

		void Heard() {
			bool audible = isPlaying && level > 0 && !silent;
			if (audible && !heard) Host.Say(gameObject.path + ": sound " + clip.name);
			heard = audible;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AnimationState {
		public float speed = 1;
		public float length = float.PositiveInfinity;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		double started;

		public AnimationState this[string name] {
			get {
				AnimationState state;
				// An unknown name gets a new state in this stub, whereas Unity returns null for a
				// clip that the Animation does not hold.
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>Starts the clip unless it is already playing.</summary>
		public void Play(string animation) {
			if (IsPlaying(animation)) return;
			current = animation;
			started = Host.now;
			Show();
		}

		/// <summary>
		/// fadeLength is ignored and the clip starts at once, unlike Unity, which blends over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public bool IsPlaying(string name) { return enabled && current == name && (Host.now - started) * this[name].speed < this[name].length; }

		public override bool enabled {
			get { return base.enabled; }
			set { if (value != base.enabled) { base.enabled = value; Show(); } }
		}

		void Show() { Host.Say(gameObject.path + ": animation " + (enabled ? current ?? "on" : "off")); }

		internal override void Copied() {
			Dictionary<string, AnimationState> own = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> p in states) own[p.Key] = new AnimationState { speed = p.Value.speed, length = p.Value.length };
			states = own;
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class ParticleSystem : Component {
		public void Play() { Host.Say(gameObject.path + ": particles"); }
		/// <summary>
		/// Stop does nothing in this stub; in Unity it halts the emission.
		/// </summary>
		public void Stop() { }
	}

	public class TextMesh : Component {
		string shown;
		public string text { get { return shown; } set { shown = value; Host.Say("text: " + value.Replace("\n", " / ")); } }
	}

	/// <summary>A blank placeholder picture.</summary>
	public class Texture : Object {
		public Texture(string name) { this.name = name; }
	}

	public class GUIStyle { }

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class GUI {
		public static Color color = Color.white;
		public static void Box(Rect position, string text, GUIStyle style) { Host.Drawn(text); }
		public static void Box(Rect position, Texture image) { Host.Drawn(image.name); }
	}
}
