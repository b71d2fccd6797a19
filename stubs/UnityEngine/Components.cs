// Stand-in for the Unity engine, not the engine: animation, sound and display components, which
// keep what they are set and draw or sound nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>Keeps the parameters it is set; plays no animation.</summary>
	public class Animator : Component {
		readonly Dictionary<string, int> parameters = new Dictionary<string, int>();
		public void SetBool (string name, bool value) => parameters[name] = value ? 1 : 0;
		public void SetInteger (string name, int value) => parameters[name] = value;
		public bool GetBool (string name) => GetInteger(name) != 0;
		public int GetInteger (string name) => parameters.GetValueOrDefault(name);
	}

	public class AudioClip : Object {
		public float length;
	}

	/// <summary>Plays for its clip's length, silently.</summary>
	public class AudioSource : Component {
		public float volume = 1, pitch = 1;
		public AudioClip clip;
		public bool loop;
		bool playing;
		float startTime;

		public void Play () {
			playing = clip != null;
			startTime = Time.time;
		}
		public void Stop () => playing = false;
		public bool isPlaying => playing && (loop || Time.time - startTime < clip.length);
	}

	public class SpriteRenderer : Component {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Component {
		/// <summary>The first camera in the scene.</summary>
		public static Camera main => Engine.objects.Select(o => (Camera)o.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null);
	}

	public class GUIText : Component { }
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
