/*
 * A singleton for the options screen that restores the music, SFX and tutorial toggles from
 * PlayerPrefs. It flips them on request and writes each new state back. It also shows or hides the
 * purchase and restore panels over a shared background. Music volume is taken from a "MenuMusic"
 * object when one exists; SFX volume goes to the AudioSources under sfxGrp.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionMenu : MonoBehaviour {

	public static OptionMenu Instance { get; protected set; }

	public AudioSource musicSource;
	public GameObject sfxGrp;
	public GameObject musicBar;
	public GameObject sfxBar;
	public GameObject tutorialBar;

	public GameObject iapPanel;
	public GameObject restorePanel;
	public GameObject restoreResultPanel;
	public GameObject purchaseResultPanel;
	public Text restoreResult;
	public GameObject panelBG;

	// Use this for initialization
	void Start () {
		// Singleton
		if (Instance != null)
		{
			Debug.LogError("OptionMenu conflict");
		}
		Instance = this;

		// Every dialog panel and the shared background start hidden.
		panelBG.SetActive(false);
		iapPanel.SetActive(false);
		restorePanel.SetActive(false);
		restoreResultPanel.SetActive(false);
		purchaseResultPanel.SetActive(false);

		// Music
		if (GameObject.Find("MenuMusic") != null)
		{
			// A found "MenuMusic" object replaces the inspector-assigned source.
			this.musicSource = GameObject.Find("MenuMusic").GetComponent<AudioSource>();
		}
		
		// A missing key reads as 0, so music and SFX start muted until a state is saved; a visible
		// bar marks the muted state.
		if(PlayerPrefs.GetInt("musicState") == 0)
		{
			this.musicSource.volume = 0f;
			this.musicBar.SetActive(true);
		}
		else
		{
			this.musicSource.volume = 1f;
			this.musicBar.SetActive(false);
		}

		// Sfx
		if(PlayerPrefs.GetInt("sfxState") == 0)
		{
			this.setSfxVolume(0f);
			this.sfxBar.SetActive(true);
		}
		else
		{
			this.setSfxVolume(1f);
			this.sfxBar.SetActive(false);
		}

		// Tutorial
		if(PlayerPrefs.GetInt("tutorialDone") == 0)
		{
			this.tutorialBar.SetActive(false);
		}
		else
		{
			this.tutorialBar.SetActive(true);
		}
	}

	// switch music state
	public void switchMusic()
	{
		// |v − 1| flips volume 0 to 1 and 1 to 0; the int cast below then stores 0 or 1.
		float volume = Mathf.Abs(this.musicSource.volume - 1f);
		this.musicSource.volume = volume;
		if(volume == 0f)
		{
			this.musicBar.SetActive(true);
		}
		else
		{
			this.musicBar.SetActive(false);
		}
		PlayerPrefs.SetInt("musicState", (int)this.musicSource.volume);
	}

	// switch sfx state
	public void switchSfx()
	{
		// Toggles from the saved state, not from the sources' current volumes.
		float volume = Mathf.Abs(PlayerPrefs.GetInt("sfxState") - 1);
		
		if(volume == 0f)
		{
			this.sfxBar.SetActive(true);
		}
		else
		{
			this.sfxBar.SetActive(false);
		}
		this.setSfxVolume(volume);
	    PlayerPrefs.SetInt("sfxState", (int)volume);
	}

	private void setSfxVolume(float volume)
	{
		// Without includeInactive, only active sources receive the volume.
		AudioSource[] sfxSrcs = this.sfxGrp.GetComponentsInChildren<AudioSource>();
		foreach (AudioSource sfxSrc in sfxSrcs)
		{
			sfxSrc.volume = volume;
		}
	}

	public void switchTutorial()
	{
		// Flips the saved flag and the bar together, so the two always match.
		if(PlayerPrefs.GetInt("tutorialDone") == 0)
		{
			this.disableTutorial();
		}
		else
		{
			this.enableTutorial();
		}
	}

	private void enableTutorial()
	{
		PlayerPrefs.SetInt("tutorialDone", 0);
		this.tutorialBar.SetActive(false);
	}

	private void disableTutorial()
	{
		PlayerPrefs.SetInt("tutorialDone", 1);
		this.tutorialBar.SetActive(true);
	}

	public void showIapPanel()
	{
		this.panelBG.SetActive(true);
		this.iapPanel.SetActive(true);
	}

	public void hideIapPanel()
	{
		this.panelBG.SetActive(false);
		this.iapPanel.SetActive(false);
	}

	public void showRestorePnael()
	{
		this.panelBG.SetActive(true);
		this.restorePanel.SetActive(true);
	}

	public void hideRestorePanel()
	{
		this.restorePanel.SetActive(false);
		this.panelBG.SetActive(false);
	}

	public void showRestoreResultPanel()
	{
		this.restorePanel.SetActive(false);
		this.restoreResultPanel.SetActive(true);
	}

	public void hideRestoreResultPanel()
	{
		// Also hides the restore panel, so this closes the dialog whichever panel is showing.
		this.restorePanel.SetActive(false);
		this.restoreResultPanel.SetActive(false);
		this.panelBG.SetActive(false);
	}

	public void setRestoreResult(bool success)
	{
		if(success)
		{
			// Both messages are fixed English text.
			this.restoreResult.text = "Purchased items restored";
		}
		else
		{
			this.restoreResult.text = "Can't restore purchase. Please try again later.";
		}
	}

	public void showPurchaseResultPanel()
	{
		this.panelBG.SetActive(true);
		this.purchaseResultPanel.SetActive(true);
	}

	public void hidePurchaseResultPanel()
	{
		this.purchaseResultPanel.SetActive(false);
		this.panelBG.SetActive(false);
	}
}
