/*
 * Localizes the game screen from the saved language index. It first syncs the SmartLocalization
 * culture and the TinyLocalization code, then shows the localized Text objects and hides their ENG
 * counterparts. Finally it fills each text from its key and applies per-language fonts and sizes.
 * The index is read once in Start, so changing language takes effect only on the next load of this
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class GameScreenLanguage : MonoBehaviour {


	public Text restart, music, sound, mainMenu, mainMenu2, share, tryAgain, leaderboard, doublePoint, rewardMessage, perfectStroke, newRecord;
	public Text tutorial01, tutorial02, tutorial02a, tutorial03, tutorial04, tutorial05, tutorial05a, tutorial06;
	public Text tutorial07, tutorial07a, tutorial08, tutorial09, tutorial10, tutorial11;
	public GameObject restartENG, musicENG, soundENG, mainMenuENG, mainMenu2ENG, shareENG, tryAgainENG;
	/// <summary>
	/// Culture codes indexed by the saved "languageIdx". The font switch matches the entries
	/// "en-US", "zh-CHT" and "ja-JP".
	/// </summary>
	public string[] languages;
	int mLanguageIdx;
	/// <summary>
	/// Set only for index 0, 1 or 2. Any other index leaves it unset.
	/// </summary>
	string mLocalizationCode;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, which selects the first language.
		mLanguageIdx = PlayerPrefs.GetInt ("languageIdx");

		// If library language is updated for any reason.
		if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode != languages[mLanguageIdx])
			LanguageManager.Instance.ChangeLanguage (languages[mLanguageIdx]);

		// The mapping is 0 → "en", 1 → "tw", 2 → "jp". It must follow the same order as the
		// languages array, because both lookups use one index.
		switch (mLanguageIdx) {
		case 0:
			mLocalizationCode = "en";
			break;
		case 1:
			mLocalizationCode = "tw";
			break;
		case 2:
			mLocalizationCode = "jp";
			break;
		}

		TinyLocalization.LocalizationManager.ChangeLanguage (mLocalizationCode);
		SwitchTextObjs ();
	}

	/// <summary>
	/// Each field gets its value from LanguageManager by key. mainMenu and mainMenu2 share the
	/// "mainMenu" key. doublePoint gets no text here, only a font.
	/// </summary>
	void SetGameScreenTextValues(){
		restart.text = LanguageManager.Instance.GetTextValue ("restart");
		music.text = LanguageManager.Instance.GetTextValue ("music");
		sound.text = LanguageManager.Instance.GetTextValue ("sound");
		mainMenu.text = LanguageManager.Instance.GetTextValue ("mainMenu");
		mainMenu2.text = LanguageManager.Instance.GetTextValue ("mainMenu");
		share.text = LanguageManager.Instance.GetTextValue ("share");
		tryAgain.text = LanguageManager.Instance.GetTextValue ("tryAgain");
		leaderboard.text = LanguageManager.Instance.GetTextValue ("leaderboard");
		rewardMessage.text = LanguageManager.Instance.GetTextValue ("rewardPoint");
		perfectStroke.text = LanguageManager.Instance.GetTextValue ("perfectStroke");
		newRecord.text = LanguageManager.Instance.GetTextValue ("newRecord");
		tutorial01.text = LanguageManager.Instance.GetTextValue ("tutorial01");
		tutorial02.text = LanguageManager.Instance.GetTextValue ("tutorial02");
		tutorial02a.text = LanguageManager.Instance.GetTextValue ("tutorial02a");
		tutorial03.text = LanguageManager.Instance.GetTextValue ("tutorial03");
		tutorial04.text = LanguageManager.Instance.GetTextValue ("tutorial04");
		tutorial05.text = LanguageManager.Instance.GetTextValue ("tutorial05");
		tutorial05a.text = LanguageManager.Instance.GetTextValue ("tutorial05a");
		tutorial06.text = LanguageManager.Instance.GetTextValue ("tutorial06");
		tutorial07.text = LanguageManager.Instance.GetTextValue ("tutorial07");
		tutorial07a.text = LanguageManager.Instance.GetTextValue ("tutorial07a");
		tutorial08.text = LanguageManager.Instance.GetTextValue ("tutorial08");
		tutorial09.text = LanguageManager.Instance.GetTextValue ("tutorial09");
		tutorial10.text = LanguageManager.Instance.GetTextValue ("tutorial10");
		tutorial11.text = LanguageManager.Instance.GetTextValue ("tutorial11");
	}


	/// <summary>
	/// This runs for every language, English included, so the ENG objects are always hidden and the
	/// Text objects shown. It must come after the language change in Start, so that the
	/// GetTextValue calls read the new culture.
	/// </summary>
	void SwitchTextObjs(){
		restart.gameObject.SetActive (true);
		music.gameObject.SetActive (true);
		sound.gameObject.SetActive (true);
		mainMenu.gameObject.SetActive (true);
		mainMenu2.gameObject.SetActive (true);
		share.gameObject.SetActive (true);
		tryAgain.gameObject.SetActive (true);
		restartENG.SetActive (false);
		musicENG.SetActive (false);
		soundENG.SetActive (false);
		mainMenuENG.SetActive (false);
		mainMenu2ENG.SetActive (false);
		shareENG.SetActive (false);
		tryAgainENG.SetActive (false);
		SetGameScreenTextValues ();
		SetGameScreenTextFont ();
	}

	/// <summary>
	/// All nine fonts are loaded from Resources on every call, even though each language uses only
	/// some of them.
	/// </summary>
	void SetGameScreenTextFont(){
		Font dovesCustomFont = (Font)Resources.Load ("DOVES_v2");
		Font rudimentFont = (Font)Resources.Load ("Rudiment");
		Font salmon01 = (Font)Resources.Load ("salmon_title01");
		Font salmon01bold = (Font)Resources.Load ("salmon_title01_bold");
		Font salmon01semiBold = (Font)Resources.Load ("salmon_title01_semibold");
		Font salmon02 = (Font)Resources.Load ("salmon_title02");
		Font genJyu = (Font)Resources.Load ("GenJyuuGothic-Light");
		Font kodomoFont = (Font)Resources.Load ("KodomoRounded-Light");
		Font asobiMemogaki = (Font) Resources.Load("AsobiMemogaki-Regular-1-01");

		// The switch uses the culture string, not the index. A code not listed here keeps the
		// fonts and sizes set in the scene.
		switch (languages[mLanguageIdx]) {
		case "en-US":
			// English changes only the reward message and double-point fonts. The other texts keep
			// their scene fonts.
			rewardMessage.font = rudimentFont;
			rewardMessage.fontSize = 88;
			doublePoint.font = dovesCustomFont;
			break;
		case "zh-CHT":
			// Traditional Chinese puts the menu buttons and titles in the salmon fonts and all
			// tutorial lines in GenJyuu Gothic.
			restart.font = salmon01semiBold;
			music.font = salmon01semiBold;
			sound.font = salmon01semiBold;
			mainMenu.font = salmon01semiBold;
			mainMenu2.font = salmon01;
			share.font = salmon01;
			tryAgain.font = salmon01;
			rewardMessage.font = salmon02;
			leaderboard.font = salmon01;
			doublePoint.font = salmon01;
			perfectStroke.font = salmon01bold;
			newRecord.font = salmon01semiBold;
			tutorial01.font = genJyu;
			tutorial02.font = genJyu;
			tutorial02a.font = genJyu;
			tutorial03.font = genJyu;
			tutorial04.font = genJyu;
			tutorial05.font = genJyu;
			tutorial05a.font = genJyu;
			tutorial06.font = genJyu;
			tutorial07.font = genJyu;
			tutorial07a.font = genJyu;
			tutorial08.font = genJyu;
			tutorial09.font = genJyu;
			tutorial10.font = genJyu;
			tutorial11.font = genJyu;

			// Every tutorial line uses size 72. The reward message gets 72, new record 86 and
			// double point 70.
			tutorial01.fontSize = 72;
			tutorial02.fontSize = 72;
			tutorial02a.fontSize = 72;
			tutorial03.fontSize = 72;
			tutorial04.fontSize = 72;
			tutorial05.fontSize = 72;
			tutorial05a.fontSize = 72;
			tutorial06.fontSize = 72;
			tutorial07.fontSize = 72;
			tutorial07a.fontSize = 72;
			tutorial08.fontSize = 72;
			tutorial09.fontSize = 72;
			tutorial10.fontSize = 72;
			tutorial11.fontSize = 72;
			rewardMessage.fontSize = 72;
			newRecord.fontSize = 86;
			doublePoint.fontSize = 70;
			break;
		case "ja-JP":
			// Japanese uses KodomoRounded for the main buttons, perfect-stroke and new-record
			// texts, and AsobiMemogaki for the rest of the menu texts.
			restart.font = kodomoFont;
			music.font = kodomoFont;
			sound.font = kodomoFont;
			mainMenu.font = kodomoFont;
			mainMenu2.font = asobiMemogaki;
			share.font = asobiMemogaki;
			tryAgain.font = asobiMemogaki;
			rewardMessage.font = asobiMemogaki;
			leaderboard.font = asobiMemogaki;
			doublePoint.font = asobiMemogaki;
			perfectStroke.font = kodomoFont;
			newRecord.font = kodomoFont;
			tutorial01.font = genJyu;		
			tutorial02.font = genJyu;
			tutorial02a.font = genJyu;
			tutorial03.font = genJyu;
			tutorial04.font = genJyu;
			tutorial05.font = genJyu;
			tutorial05a.font = genJyu;
			tutorial06.font = genJyu;
			tutorial07.font = genJyu;
			tutorial07a.font = genJyu;
			tutorial08.font = genJyu;
			tutorial09.font = genJyu;
			tutorial10.font = genJyu;
			tutorial11.font = genJyu;

			// Perfect-stroke is enlarged to 110, and the four main buttons are set to 70.
			perfectStroke.fontSize = 110;
			restart.fontSize = 70;
			music.fontSize = 70;
			sound.fontSize = 70;
			mainMenu.fontSize = 70;

			tutorial01.fontSize = 72;
			tutorial02.fontSize = 72;
			tutorial02a.fontSize = 72;
			tutorial03.fontSize = 72;
			tutorial04.fontSize = 72;
			tutorial05.fontSize = 72;
			tutorial05a.fontSize = 72;
			tutorial06.fontSize = 72;
			tutorial07.fontSize = 72;
			tutorial07a.fontSize = 72;
			tutorial08.fontSize = 72;
			tutorial09.fontSize = 72;
			tutorial10.fontSize = 72;
			tutorial11.fontSize = 72;
			// The reward message uses 88, the same size the English branch sets.
			rewardMessage.fontSize = 88;
			newRecord.fontSize = 86;
			doublePoint.fontSize = 70;

			break;
		}
	}


}
