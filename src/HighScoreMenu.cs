/*
 * Fills the first five Text entries with stored scores. Any score below 1000, including a missing
 * key that reads 0, is shown as 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreMenu : MonoBehaviour {

	public Text[] scores;

	// Use this for initialization
	void Start () {
		scores [0].text = Mathf.Max(PlayerPrefs.GetInt ("1stScore"), 1000).ToString ();
		scores [1].text = Mathf.Max(PlayerPrefs.GetInt ("2ndScore"), 1000).ToString ();
		scores [2].text = Mathf.Max(PlayerPrefs.GetInt ("3rdScore"), 1000).ToString ();
		scores [3].text = Mathf.Max(PlayerPrefs.GetInt ("4thScore"), 1000).ToString ();
		scores [4].text = Mathf.Max(PlayerPrefs.GetInt ("5thScore"), 1000).ToString ();
	}

}
