/*
 * Keeps the latest started instance in Instance, so any script can play the button click; a second
 * instance logs an error but still replaces the first.
 */
using UnityEngine;

public class MainMenuSFXControl : MonoBehaviour {

	public static MainMenuSFXControl Instance { get; protected set; }
	
	public AudioSource buttonClick;

	// Use this for initialization
	void Start () {
		if (Instance != null)
		{
			Debug.LogError("MainMenuSFXControl conflict");
		}
		Instance = this;
	}
	
	public void playButtonSFX()
	{
		buttonClick.Play();
	}
}
