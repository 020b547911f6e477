/*
 * Holds the game's sound-effect sources behind a static Instance. Other scripts call its play and
 * stop methods by name.
 */
using UnityEngine;

public class GameSFXController : MonoBehaviour {

	public AudioSource L_stroke, R_stroke, kick, hitRock, goal, buttonClick;
	public AudioClip scoreSFX;
	public AudioSource scoreAudio;
	public AudioClip kickScoreSFX;
	public AudioSource kickScoreAudio;
	public AudioSource perfect;
	public AudioSource fail;

	public static GameSFXController Instance { get; protected set; }

	// Use this for initialization
	void Awake(){
		// A second instance logs an error but still takes over Instance, so the most recently
		// awakened one wins.
		if (Instance != null) {
			Debug.LogError ("GameSFXController conflict");
		}

		Instance = this;
	}

	public void leftStroke(float pitch){
		// Pitch is set before Play, so each stroke can sound different.
		L_stroke.pitch = pitch;
		L_stroke.Play ();
	}

	public void rightStroke(float pitch){
		R_stroke.pitch = pitch;
		R_stroke.Play ();
	}

	public void playKick(){
		// Unlike the other play methods, which restart their source, this one leaves an already
		// playing kick alone.
		if (!kick.isPlaying)
			kick.Play ();
	}

	public void stopKick(){
		kick.Stop ();
	}

	public void playHitSFX(){
		hitRock.Play ();
	}

	public void fillEnergySFX(){
		goal.Play ();
	}

	public void playButtonSFX(){
		buttonClick.Play ();
	}

	public void playScoreSFX(){
		// PlayOneShot lets repeated score sounds overlap instead of cutting each other off.
		scoreAudio.PlayOneShot (scoreSFX);
	}

	public void playKickScoreSFX(){
		kickScoreAudio.PlayOneShot (kickScoreSFX);
	}

	public void playPerfectSFX(){
		perfect.Play ();
	}

	public void playFailSFX(){
		fail.Play ();
	}

	/// <summary>
	/// buttonClick is not stopped here, so a click played just before this call, as restart does,
	/// keeps sounding.
	/// </summary>
	public void stopAll(){
		L_stroke.Stop ();
		R_stroke.Stop ();
		kick.Stop ();
		hitRock.Stop ();
		goal.Stop ();
		scoreAudio.Stop ();
		kickScoreAudio.Stop ();
		perfect.Stop ();
		fail.Stop ();
	}

}
