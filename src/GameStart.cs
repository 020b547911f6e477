/*
 * Starts a run after a countdown, or hands control to the tutorial on first play. It exposes a
 * static Instance that the restart sequence uses to restart the countdown and stop its audio.
 * During the countdown, input and the character collider stay disabled, and they are enabled
 * together at "GO!".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStart : MonoBehaviour {

	public GameTimer timeScript;
	public GameObject countdownObj;
	public Text countdownText;
	public AudioSource countdownSFX;
	public AudioSource music;
	public Collider charCollider;

	public static GameStart Instance { get; protected set;}

	// Use this for initialization
	void Start () {
		
		if (Instance != null)
		{
			Debug.LogError ("GameStart conflict");
		}

		Instance = this;
		charCollider.enabled = false;
		// This reads InputControl.Instance and TutorialLevel.Instance, so both must already be set
		// when this Start runs.
		InputControl.Instance.disableInput = true;
		countdownObj.SetActive (false);

		// A missing "tutorialDone" key reads as 0, so the tutorial runs and the countdown does not
		// start here.
		if (PlayerPrefs.GetInt("tutorialDone") == 0) {	// Show tutorial
			InputControl.Instance.runTutorial = true;
			TutorialLevel.Instance.tutorialSwitch (true);
		} else {
			TutorialLevel.Instance.tutorialSwitch (false);
			StartCoroutine ("InitGame");			 
		}
	}

	public void restartGame(){
		// Stopping by name first keeps two countdowns from running at once if a restart comes
		// mid-countdown.
		StopCoroutine ("InitGame");
		StartCoroutine ("InitGame");
	}

	/// <summary>
	/// Timing: "3" shows at 0.5s, "2" at 1.5s, "1" at 2.5s and "GO!" at 3.5s, and the countdown
	/// hides at 4.0s. kickLegs fires at 0s and at each of the last three steps.
	/// </summary>
	IEnumerator InitGame(){
		InputControl.Instance.kickLegs ();
		yield return new WaitForSeconds (0.5f);
		countdownObj.SetActive (true);
		countdownText.text = "3";
		countdownSFX.Play ();
		yield return new WaitForSeconds (1f);
		countdownText.text = "2";
		InputControl.Instance.kickLegs ();
		yield return new WaitForSeconds (1f);
		countdownText.text = "1";
		InputControl.Instance.kickLegs ();
		yield return new WaitForSeconds (1f);
		countdownText.text = "GO!";
		InputControl.Instance.kickLegs ();
		InputControl.Instance.disableInput = false;
		EnergyBarControl.Instance.gameStarted = true;
		timeScript.gameStarted = true;
		UIDisplayControl.Instance.startCounting();
		charCollider.enabled = true;
		playMusic ();
		yield return new WaitForSeconds (0.5f);
		countdownObj.SetActive (false);
	}

	public void stopSFX(){
		countdownSFX.Stop ();
	}

	public void stopMusic(){
		music.Stop ();
	}

	void playMusic(){
		// The check keeps a restart from rewinding music that is already playing.
		if (!music.isPlaying) {
			music.Play ();
		}
	}

}
