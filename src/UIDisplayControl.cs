using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game canvas: score and its pop-ups, combo, energy bar, game-over panel with the five best
/// scores, and the rewarded ad's points.
/// </summary>
public class UIDisplayControl : MonoBehaviour {

	public Text scoreText;
	public ScorePopUp scorePopUp;
	public RectTransform popUpRoot;
	public float strifeDistance;
	public GameObject comboGrp;
	public Text comboText;
	public Image energyBar;
	public GameObject gameOverPanel;
	public Text finalScoreText;
	public GameObject newRecord;
	public Text rewardPtText;

	int mScore;
	bool mCounting;

	static readonly string[] scoreKeys = { "1stScore", "2ndScore", "3rdScore", "4thScore", "5thScore" };

	public static UIDisplayControl Instance { get; protected set; }

	void Awake(){
		if (Instance != null) {
			Debug.LogError ("UIDisplayControl conflict");
		}

		Instance = this;
	}

	public void startCounting(){
		mCounting = true;
	}

	public void addScore(string type, int points){
		// Strokes before "GO!" (the tutorial's) score nothing.
		if (!mCounting)
			return;

		// The season pass doubles every score.
		if (PlayerPrefs.GetInt ("pointMultiplier") == 1)
			points *= 2;

		mScore += points;
		scoreText.text = mScore.ToString ();

		ScorePopUp popUp = Instantiate (scorePopUp, popUpRoot);
		popUp.popScore (points);

		if (type == "kick") {
			GameSFXController.Instance.playKickScoreSFX ();
		} else if (type == "perfect") {
			GameSFXController.Instance.playPerfectSFX ();
		} else {
			GameSFXController.Instance.playScoreSFX ();
		}
	}

	public void showCombo(int combo){
		comboGrp.SetActive (true);
		comboText.text = combo.ToString ();
	}

	public void hideCombo(){
		comboGrp.SetActive (false);
	}

	/// <summary>
	/// column is the swimmer's lane: -1, 0 or 1.
	/// </summary>
	public void scoreUIStrife(float column){
		popUpRoot.anchoredPosition = new Vector2 (column * strifeDistance, popUpRoot.anchoredPosition.y);
	}

	public void updateEnergy(float usedRatio){
		energyBar.fillAmount -= usedRatio;
	}

	public void resetFullEnergy(){
		energyBar.fillAmount = 1f;
	}

	public void showGameOverUI(){
		mCounting = false;
		gameOverPanel.SetActive (true);
		finalScoreText.text = mScore.ToString ();
		newRecord.SetActive (mScore > PlayerPrefs.GetInt ("1stScore"));

		// Inserts the score into the five best, best first.
		int carried = mScore;
		foreach (string key in scoreKeys) {
			int saved = PlayerPrefs.GetInt (key);
			if (carried > saved) {
				PlayerPrefs.SetInt (key, carried);
				carried = saved;
			}
		}

		GameSFXController.Instance.playFailSFX ();
		LeaderboardControl.Instance.UploadScore (mScore);
	}

	public void addRewardPoints(){
		PlayerPrefs.SetInt ("coinTotal", PlayerPrefs.GetInt ("coinTotal") + mScore);
	}

	public void updateRewardPtText(){
		rewardPtText.text = PlayerPrefs.GetInt ("coinTotal").ToString ();
	}

	public void resetUI(){
		mScore = 0;
		mCounting = false;
		scoreText.text = "0";
		gameOverPanel.SetActive (false);
		newRecord.SetActive (false);
		hideCombo ();
		resetFullEnergy ();
		scoreUIStrife (0);
	}

	public int GetScore(){
		return mScore;
	}
}
