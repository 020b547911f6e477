using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the tutorial's messages one after another, in the order TutorialLevel asks for them.
/// </summary>
public class TutorialMessageDisplay : MonoBehaviour {

	public GameObject tutorialBG;
	public GameObject[] messages;

	int mMessageIdx = -1;

	public static TutorialMessageDisplay Instance { get; protected set; }

	void Awake(){
		if (Instance != null) {
			Debug.LogError ("TutorialMessageDisplay conflict");
		}

		Instance = this;
	}

	/// <summary>
	/// Hides the current message and shows the next; with seconds above 0 the new one hides itself
	/// after that long.
	/// </summary>
	public void showNextMessage(float seconds){
		if (mMessageIdx >= 0)
			messages [mMessageIdx].SetActive (false);

		mMessageIdx++;
		messages [mMessageIdx].SetActive (true);

		if (seconds > 0)
			StartCoroutine ("hideMessage", seconds);
	}

	IEnumerator hideMessage(float seconds){
		GameObject message = messages [mMessageIdx];
		yield return new WaitForSeconds (seconds);
		message.SetActive (false);
	}
}
