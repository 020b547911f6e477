/*
 * Unlocks purchased content. It stores a point multiplier of 1, then either updates the exclusive
 * skin objects directly or records each skin name in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IAPController : MonoBehaviour {

	public GameObject[] exclusiveSkins;
	public string[] skinNames;

	public static IAPController Instance { get; protected set; }

	// Use this for initialization
	void Start () {
		if (Instance != null) {
			Debug.LogError ("IAPController conflict");
		}

		Instance = this;
	}

	public void UnlockIAP(){
		PlayerPrefs.SetInt ("pointMultiplier", 1);
		// The check is on build index 1. There, each skin's CheckSkinUnlock is set to state 1 and
		// unlocked, and CharMenu refreshes its head and butt pieces once per skin.
		if (SceneManager.GetActiveScene ().buildIndex == 1) {
			foreach (GameObject skin in exclusiveSkins) {
				skin.GetComponent<CheckSkinUnlock> ().state = 1; 
				skin.GetComponent<CheckSkinUnlock> ().unlockSkin ();
				CharMenu.Instance.changeHeadPiece ();
				CharMenu.Instance.changeButtPiece ();
			}
		} else {
			foreach (string skin in skinNames) {
				// Outside that scene, only a flag of 1 is stored under each name in skinNames.
				PlayerPrefs.SetInt (skin, 1);
			}
		}

	}

}
