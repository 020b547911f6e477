/*
 * Counts the run's remaining seconds down while gameStarted is set and shows them with two
 * decimals. It ends the run at zero, and every timetoNeeded calls to AddTimeto it adds
 * timetoRefillTime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameTimer : MonoBehaviour {

	public float seconds;
	public Text TimeText;
	int mTimetoCount;
	public int timetoNeeded;
	public float timetoRefillTime;
	public bool gameStarted;
	public float nextLevelTime;
	float m_CurrentLevelTime;
	public GameObject pawTimer;

	// Use this for initialization
	void Start () {
		updateTimeUI ();
	}


	void Update () {
		// gameOver clears gameStarted, so it fires only once per run.
		if (gameStarted && seconds > 0) {
			seconds -= Time.deltaTime;
			// The value is clamped to 0 so the display never shows a negative time.
			if (seconds < 0) {
				seconds = 0;
				gameOver ();
			}

			updateTimeUI ();
		}
	}

	public void setInitTime(float time){
		seconds = time;
		updateTimeUI ();
		// Setting a new time does not clear mTimetoCount, so progress toward the next refill
		// carries over.
		resetTimer();
	}

	public void setNewLevelTime(){
		seconds = nextLevelTime;
		updateTimeUI();
		resetTimer();
	}

	public void AddTimeto(){
		mTimetoCount++;
		// For example, with timetoNeeded 3 and timetoRefillTime 5, every third call adds 5s and
		// the count restarts. A threshold of 1 or less refills on every call.
		if (mTimetoCount >= timetoNeeded) {
			seconds += timetoRefillTime;
			mTimetoCount = 0;
		}
	}

	public void gameOver(){
		UIDisplayControl.Instance.showGameOverUI ();
		InputControl.Instance.endGame();
		gameStarted = false;
	}

	void updateTimeUI(){
		TimeText.text = seconds.ToString ("0.00");
	}

	void resetTimer(){
		// Replays "bearPawTimer" from normalized time 0 on layer 0, so the animation restarts even
		// if it is mid-play.
		pawTimer.GetComponent<Animator> ().Play ("bearPawTimer", 0, 0);
	}
		
}
