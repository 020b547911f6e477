/*
 * Localizes the start menu. On the first run it picks a language from the device, then loads it
 * through the SmartLocalization LanguageManager. It fills each Text with its localized string and
 * applies a font and size set for that language. The chosen index is saved in PlayerPrefs under
 * languageIdx and also indexes the inspector-filled languages array. That array's order must
 * therefore match the mapping in Start: 0 English, 1 Traditional Chinese, 2 Japanese.
 * changeLanguage cycles through the array and repeats the text and font passes.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class StartMenuLanguage : MonoBehaviour {

	public Text maintitle;
	public Text play;
	public Text options;
	public Text optionsTitle;
	public Text help;
	public Text changeSkin;
	public Text music;
	public Text sound;
	public Text gameCenter;
	public Text language;
	public Text tutorial;
	public Text restorePurchase;
	public Text purchaseSeasonpass;
	public Text credits;
	public Text tutorialOff;
	public Text yes;
	public Text no;
	public Text iap;
	public Text iapResult;
	public Text help01;
	public Text help02;
	public Text help03;
	public Text help04;
	public Text help05;

	/// <summary>
	/// Culture codes indexed by mLanguageIdx. setTextFont styles only "en-US", "zh-CHT" and
	/// "ja-JP", so any other code gets translated text but keeps its current fonts.
	/// </summary>
	public string[] languages;
	private int mLanguageIdx;

	// Use this for initialization
	void Start () {
		// languageSet stays 0 until this block first runs, so device detection happens once. After
		// that the saved or player-chosen index wins, even if the device language changes.
		if(PlayerPrefs.GetInt("languageSet") == 0){
			// Application.systemLanguage is an enum compared here by its name. Any language not
			// listed, Simplified Chinese included, falls back to index 0.
			string systemLanguage = Application.systemLanguage.ToString();

			switch(systemLanguage){
			case "English":
				PlayerPrefs.SetInt("languageIdx",0);
				break;
			case "ChineseTraditional":
				PlayerPrefs.SetInt("languageIdx",1);
				break;
			case "Japanese":
				PlayerPrefs.SetInt("languageIdx",2);
				break;
			default:
				PlayerPrefs.SetInt("languageIdx",0);
				break;
			}
			PlayerPrefs.SetInt("languageSet",1);
		}

		mLanguageIdx = PlayerPrefs.GetInt("languageIdx");

		// The culture is switched only when the loaded one differs, so no reload happens when the
		// manager already holds the saved language.
		if(LanguageManager.Instance.CurrentlyLoadedCulture.languageCode != languages[mLanguageIdx]){
			LanguageManager.Instance.ChangeLanguage(languages[mLanguageIdx]);
		}

		setTextValues();
		setTextFont();

	}

	/// <summary>
	/// Must run after the culture is loaded, since every field reads its key from the current
	/// LanguageManager.
	/// </summary>
	void setTextValues(){
		maintitle.text = LanguageManager.Instance.GetTextValue("mainTitle");
		play.text = LanguageManager.Instance.GetTextValue("play");
		options.text = LanguageManager.Instance.GetTextValue("options");
		help.text = LanguageManager.Instance.GetTextValue("help");
		// The arrow prefix is added in code, so the changeSkin translation holds only the word.
		changeSkin.text = "<- " + LanguageManager.Instance.GetTextValue("changeSkin");
		// optionsTitle reuses the options key, so the panel title and the button read the same.
		optionsTitle.text = LanguageManager.Instance.GetTextValue("options");
		music.text = LanguageManager.Instance.GetTextValue("music");
		sound.text = LanguageManager.Instance.GetTextValue("sound");
		gameCenter.text = LanguageManager.Instance.GetTextValue("leaderboard");
		language.text = LanguageManager.Instance.GetTextValue("language");
		tutorial.text = LanguageManager.Instance.GetTextValue("tutorial");
		tutorialOff.text = LanguageManager.Instance.GetTextValue("tutorialOff");
		restorePurchase.text = LanguageManager.Instance.GetTextValue("restorePurchase");
		purchaseSeasonpass.text = LanguageManager.Instance.GetTextValue("purchaseSeasonpass");
		credits.text = LanguageManager.Instance.GetTextValue("credits");
		// The price suffix is fixed text appended in every language, not a localized string.
		yes.text = LanguageManager.Instance.GetTextValue("yes") + "(USD $1.99)";
		no.text = LanguageManager.Instance.GetTextValue("no");
		iap.text = LanguageManager.Instance.GetTextValue("IAP");
		iapResult.text = LanguageManager.Instance.GetTextValue("purchaseSuccessful");
		help01.text = LanguageManager.Instance.GetTextValue("help01");
		help02.text = LanguageManager.Instance.GetTextValue("help02");
		help03.text = LanguageManager.Instance.GetTextValue("help03");
		help04.text = LanguageManager.Instance.GetTextValue("help04");
		help05.text = LanguageManager.Instance.GetTextValue("help05");
	}

	/// <summary>
	/// Fonts are loaded by name from a Resources folder on every call. Resources.Load gives null
	/// for a missing asset, and the as cast then leaves that font null.
	/// </summary>
	void setTextFont(){

		Font doveFont = Resources.Load("DOVES", typeof(Font)) as Font;
		Font rudimentFont = Resources.Load("Rudiment", typeof(Font)) as Font;
		Font titleFont = Resources.Load("salmon_title01", typeof(Font)) as Font;
		Font textFont = Resources.Load("salmon_text", typeof(Font)) as Font;
		Font chineseFont = Resources.Load("GenJyuuGothic-Light", typeof(Font)) as Font;
		Font japaneseFont1 = Resources.Load("KodomoRounded-Light", typeof(Font)) as Font;
		Font japaneseFont2 = Resources.Load("AsobiMemogaki-Regular-1-01", typeof(Font)) as Font;

		// The switch is keyed by culture code rather than index, so reordering languages keeps
		// each style with its language.
		switch(languages[mLanguageIdx]){
		// English leaves yes, no, iap and iapResult untouched. After switching from Chinese or
		// Japanese, those four keep chineseFont at size 60.
		case "en-US":
			maintitle.font = doveFont;
			play.font = rudimentFont;
			options.font = rudimentFont;
			help.font = rudimentFont;
			changeSkin.font = rudimentFont;
			optionsTitle.font = doveFont;
			music.font = doveFont;
			sound.font = doveFont;
			gameCenter.font = doveFont;
			language.font = doveFont;
			tutorial.font = doveFont;
			restorePurchase.font = doveFont;
			purchaseSeasonpass.font = doveFont;
			credits.font = doveFont;
			help01.font = rudimentFont;
			help02.font = rudimentFont;
			help03.font = rudimentFont;
			help04.font = rudimentFont;
			help05.font = rudimentFont;

			maintitle.fontSize = 300;
			play.fontSize = 96;
			options.fontSize = 84;
			help.fontSize = 84;
			changeSkin.fontSize = 61;
			optionsTitle.fontSize = 115;
			music.fontSize = 140;
			sound.fontSize = 140;
			gameCenter.fontSize = 140;
			language.fontSize = 140;
			tutorial.fontSize = 140;
			restorePurchase.fontSize = 128;
			purchaseSeasonpass.fontSize = 128;
			credits.fontSize = 140;
			help01.fontSize = 90;
			help02.fontSize = 90;
			help03.fontSize = 90;
			help04.fontSize = 90;
			help05.fontSize = 67;
			break;
		case "zh-CHT":
			maintitle.font = titleFont;
			play.font = textFont;
			options.font = textFont;
			help.font = textFont;
			changeSkin.font = textFont;
			optionsTitle.font = titleFont;
			music.font = titleFont;
			sound.font = titleFont;
			gameCenter.font = titleFont;
			language.font = titleFont;
			tutorial.font = titleFont;
			restorePurchase.font = titleFont;
			purchaseSeasonpass.font = titleFont;
			credits.font = titleFont;

			yes.font = chineseFont;
			no.font = chineseFont;
			iap.font = chineseFont;
			iapResult.font = chineseFont;

			help01.font = chineseFont;
			help02.font = chineseFont;
			help03.font = chineseFont;
			help04.font = chineseFont;
			help05.font = chineseFont;

			maintitle.fontSize = 300;
			play.fontSize = 96;
			options.fontSize = 84;
			help.fontSize = 84;
			changeSkin.fontSize = 61;
			optionsTitle.fontSize = 115;
			music.fontSize = 112;
			sound.fontSize = 112;
			gameCenter.fontSize = 112;
			language.fontSize = 112;
			tutorial.fontSize = 112;
			restorePurchase.fontSize = 104;
			purchaseSeasonpass.fontSize = 104;
			credits.fontSize = 112;

			yes.fontSize = 60;
			no.fontSize = 60;
			iap.fontSize = 60;
			iapResult.fontSize = 60;

			help01.fontSize = 64;
			help02.fontSize = 64;
			help03.fontSize = 64;
			help04.fontSize = 64;
			help05.fontSize = 48;

			break;
		// Japanese reuses chineseFont for the dialog and help texts. Its sizes match the Chinese
		// case except the title, which drops from 300 to 240.
		case "ja-JP":
			maintitle.font = japaneseFont1;
			play.font = japaneseFont2;
			options.font = japaneseFont2;
			help.font = japaneseFont2;
			changeSkin.font = japaneseFont2;
			optionsTitle.font = japaneseFont1;
			music.font = japaneseFont1;
			sound.font = japaneseFont1;
			gameCenter.font = japaneseFont1;
			language.font = japaneseFont1;
			tutorial.font = japaneseFont1;
			restorePurchase.font = japaneseFont1;
			purchaseSeasonpass.font = japaneseFont1;
			credits.font = japaneseFont1;

			yes.font = chineseFont;
			no.font = chineseFont;
			iap.font = chineseFont;
			iapResult.font = chineseFont;

			help01.font = chineseFont;
			help02.font = chineseFont;
			help03.font = chineseFont;
			help04.font = chineseFont;
			help05.font = chineseFont;

			maintitle.fontSize = 240;
			play.fontSize = 96;
			options.fontSize = 84;
			help.fontSize = 84;
			changeSkin.fontSize = 61;
			optionsTitle.fontSize = 115;
			music.fontSize = 112;
			sound.fontSize = 112;
			gameCenter.fontSize = 112;
			language.fontSize = 112;
			tutorial.fontSize = 112;
			restorePurchase.fontSize = 104;
			purchaseSeasonpass.fontSize = 104;
			credits.fontSize = 112;

			yes.fontSize = 60;
			no.fontSize = 60;
			iap.fontSize = 60;
			iapResult.fontSize = 60;

			help01.fontSize = 64;
			help02.fontSize = 64;
			help03.fontSize = 64;
			help04.fontSize = 64;
			help05.fontSize = 48;

			break;
		}
	}

	/// <summary>
	/// Steps to the next language and wraps around: with three entries, index 2 goes back to 0. The
	/// culture changes before the text and font passes so they read the new strings. The index is
	/// saved last so the next launch starts on it.
	/// </summary>
	public void changeLanguage(){
		if(mLanguageIdx < languages.Length - 1){
			mLanguageIdx++;
		}else{
			mLanguageIdx = 0;
		}

		LanguageManager.Instance.ChangeLanguage(languages[mLanguageIdx]);
		setTextValues();
		setTextFont();
		PlayerPrefs.SetInt("languageIdx",mLanguageIdx);
	}

}
