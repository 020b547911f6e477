/*
 * Animates a floating score label: popScore writes "+score" and starts playback, then each
 * unpaused frame lifts the label and fades it from opaque to clear over duration seconds before
 * destroying it. Start hides the text and records the starting position and timer.
 */
using UnityEngine;
using TMPro;

public class ScorePopUp : MonoBehaviour {
    TextMeshProUGUI mScoreText;
    RectTransform mRect;
    public bool isPlaying;
    public float duration = 0.8f;
    private Vector2 mOrigPos;

    private float mTimer;

	// Use this for initialization
	void Start () {
        mScoreText = gameObject.GetComponent<TextMeshProUGUI>();
        mRect = gameObject.GetComponent<RectTransform>();
        mScoreText.color = new Color(mScoreText.color.r, mScoreText.color.g, mScoreText.color.b, 0);
        mOrigPos = mRect.anchoredPosition;
        mTimer = duration;
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlaying && !InputControl.Instance.gamePaused) {
            // The rise per frame is 6·sin(remaining/duration·π/2), which is 6 at the start and
            // eases to 0; it is counted per frame rather than per second.
            mRect.anchoredPosition += new Vector2(0, Mathf.Sin((mTimer - Time.deltaTime) / duration * Mathf.PI / 2) * 6);
            mScoreText.color = new Color(mScoreText.color.r, mScoreText.color.g, mScoreText.color.b, (mTimer - Time.deltaTime) / duration);
            mTimer -= Time.deltaTime;

            if (mTimer <= 0) {
                isPlaying = false;
                Destroy(gameObject);
            }
        }
	}

    private void resetAnimation() {
        isPlaying = false;
        mTimer = duration;
        mScoreText.color = new Color(mScoreText.color.r, mScoreText.color.g, mScoreText.color.b, 0);
        mRect.anchoredPosition = mOrigPos;
    }

    public void popScore(int score) {
        // Fetches the component itself, so this works even if it is called before Start.
        gameObject.GetComponent<TextMeshProUGUI>().text = "+" + score;
        isPlaying = true;
    }
}
