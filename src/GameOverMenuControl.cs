/*
 * Runs the game-over menu buttons: restart, return to the main menu, a rewarded ad and score
 * sharing. Restart runs as a coroutine behind a white fade and resets the listed controllers while
 * the screen is covered. The ad button is shown again on each restart and hidden once an ad
 * reports any result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameOverMenuControl : MonoBehaviour {

	public LevelCreator03 levelScript;
	public RiverBankCreator bankScript;
	public GameObject fadeWhite;
	public GameObject canvas;
	public GameObject adBtn;


	public void restart(){
		GameSFXController.Instance.playButtonSFX ();
		StartCoroutine ("restartSequence");
	}

	IEnumerator restartSequence(){

		InputControl.Instance.stopChar ();
		EnergyBarControl.Instance.gameStarted = false;

		fadeWhite.SetActive (true);
		// Moving the fade image to the last sibling makes it draw over every other child of the
		// canvas.
		fadeWhite.transform.SetSiblingIndex (canvas.transform.childCount - 1);

		GameStart.Instance.stopSFX ();
		GameStart.Instance.stopMusic ();
		GameSFXController.Instance.stopAll ();

		// The timeline is: fade in, reset after 0.2s, fade out 0.4s later, then hide the overlay
		// 0.4s after that, for about 1.0s in all.
		canvas.GetComponent<Animator> ().Play ("fadeInWhite");
		yield return new WaitForSeconds (0.2f);
		adBtn.SetActive (true);
		levelScript.ResetRiver ();
		bankScript.ResetBanks ();
		InputControl.Instance.resetGame ();
		UIDisplayControl.Instance.resetUI ();
		EnergyBarControl.Instance.resetEnergy ();
		StageThemeChanger.Instance.ResetTheme ();
		GameStart.Instance.restartGame ();
		yield return new WaitForSeconds (0.4f);

		canvas.GetComponent<Animator> ().Play ("fadeOutWhite");
		yield return new WaitForSeconds (0.4f);
		fadeWhite.SetActive (false);
	}

	// SCENE CONTROL (Main Menu)
	public void mainMenu(){
		StartCoroutine ("backToMainMenu");
	}

	IEnumerator backToMainMenu(){
		GameSFXController.Instance.playButtonSFX ();
		// The 0.1s delay lets the click sound start before scene 0 replaces this one.
		yield return new WaitForSeconds (0.1f);
		SceneManager.LoadScene (0);
	}

	// Ads related
	public void ShowRewardedAd()
	{
		GameSFXController.Instance.playButtonSFX ();
		// If no ad is ready, only the click sound plays and the ad button stays visible.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		// Reward points are granted only when the ad finishes. A skip or a failure grants nothing.
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			UIDisplayControl.Instance.addRewardPoints ();
			UIDisplayControl.Instance.updateRewardPtText ();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}

		adBtn.SetActive (false);
	}

	// Sharing control
	public void ShareScore(){
		GameSFXController.Instance.playButtonSFX ();
		int score = UIDisplayControl.Instance.GetScore ();
		SharingController.Instance.ShareViaShareSheet (score);
	}
}
