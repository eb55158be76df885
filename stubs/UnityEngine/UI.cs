// Stand-in for the Unity engine: UnityEngine.UI's Text and Image, and UnityEngine.SceneManagement.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		float fill = 1;

		/// <summary>
		/// Kept within 0 to 1.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>
	/// Empty: SmartZombieController names the namespace and uses nothing in it.
	/// </summary>
	public static class SceneManager {
	}
}
