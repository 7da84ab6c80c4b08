// Plain stand-in for Unity's ad service and for the two namespaces that the game's scripts only name in `using`.
// It is not Unity's code.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady() {
			return true;
		}

		public static void Show() {
			Console.WriteLine("ad: an advertisement was shown (stand-in)");
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
	}
}
