using UnityEngine;

/// <summary>
/// Persistent menu music; the first instance claims musicName, and the static flag stops later
/// scenes from restarting playback.
/// </summary>
public class MenuMusic : MonoBehaviour {

	public bool PlayOnAwake;
	public string musicName;
	public string originMusicName;

	private static bool AudioBegin = false;

	// Use this for initialization
	void Start () {
		// check if there's an instance already exists
		GameObject instance = GameObject.Find(musicName);
		if (instance != null)
		{
			// an instance already exists, destroy the original music object
			GameObject originMusic = GameObject.Find(originMusicName);
			if(originMusic != null) {
				// Destroys the object named originMusicName, which need not be this one.
				Destroy(originMusic);
			}
		}
		else
		{
			// we're the first music instance, we'll set ourselves a unique name to identify the next instance
			gameObject.name = musicName;
		}

		if (!AudioBegin) {
			if (PlayOnAwake) {
				gameObject.GetComponent<AudioSource>().Play ();
			}
			DontDestroyOnLoad (gameObject);
			AudioBegin = true;
		}
	}

	/// <summary>
	/// Clears the static flag so the next MenuMusic to start will play and persist again.
	/// </summary>
	public void readyForDestroy() {
		AudioBegin = false;
	}
}
