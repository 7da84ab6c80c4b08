// Plain stand-in for the Unity engine, written from the calls of the game's scripts and of the player: the camera,
// and blank placeholders for sound and particles. It is not Unity's code.
namespace UnityEngine {
	public class Camera : Component {
		public Color backgroundColor;
		public float orthographicSize = 5;

		public static Camera main {
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		// Orthographic: the screen spans twice orthographicSize in height around the camera.
		public Vector3 ScreenToWorldPoint(Vector3 point) {
			float height = orthographicSize, width = height * Screen.width / Screen.height;
			return transform.position + new Vector3((point.x / Screen.width * 2 - 1) * width, (point.y / Screen.height * 2 - 1) * height);
		}
	}

	public class AudioClip : Object {
	}

	// Plays nothing.
	public class AudioSource : Component {
		public AudioClip clip;

		public bool isPlaying {
			get { return false; }
		}

		public void Play() {
		}

		public void Stop() {
		}

		public void PlayOneShot(AudioClip clip) {
		}
	}

	public class ParticleSystem : Component {
	}
}
