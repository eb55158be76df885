// Stand-in for the Unity engine: sound, the Animator and SerializeField. Nothing is heard or drawn;
// a played clip prints its name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		float playingUntil;

		public bool isPlaying => Time.time < playingUntil;

		/// <summary>
		/// Prints "sound: clip" while an enabled AudioListener is active in the scene.
		/// </summary>
		public void PlayOneShot (AudioClip clip) {
			playingUntil = MathF.Max (playingUntil, Time.time + clip.length);
			if (Object.FindObjectsOfType<AudioListener> ().Any (l => l.enabled))
				Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class AudioListener : Behaviour {
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		internal override Component Clone () {
			Animator clone = (Animator)base.Clone ();
			clone.bools = new Dictionary<string, bool> (bools);
			return clone;
		}
	}

	public class SerializeFieldAttribute : Attribute {
	}
}
