/*
 * Sets the loading label's text and font from the language index saved in PlayerPrefs, first
 * switching SmartLocalization to that language if a different one is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LoadingScreenLanguage : MonoBehaviour
{
	public Text loading;
    public string[] languages;

	private int mLanguageIdx;

    private void Start()
    {
        // A missing key reads as 0, so the first entry of languages is the default; the index must
        // fall within languages.
        mLanguageIdx = PlayerPrefs.GetInt("languageIdx");
		if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode != languages[mLanguageIdx])
		{
			LanguageManager.Instance.ChangeLanguage(languages[mLanguageIdx]);
		}
        setTextValues();
        setTextFont();
    }

    private void setTextValues()
    {
        // Must run after the language change above so the lookup uses the chosen language.
        loading.text = LanguageManager.Instance.GetTextValue("loading");
    }

    private void setTextFont()
    {
        Font fontEng = Resources.Load<Font>("Rudiment");
        Font fontChn = Resources.Load<Font>("salmon_title01_semibold");
        Font fontJpn = Resources.Load<Font>("KodomoRounded-Light");

        // Any code other than these three leaves the label's font and size unchanged.
        switch (languages[mLanguageIdx])
        {
            case "en-US":
                loading.font = fontEng;
                loading.fontSize = 84;
                return;
            case "zh-CHT":
                loading.font = fontChn;
                loading.fontSize = 60;
                return;
            case "ja-JP":
                loading.font = fontJpn;
                loading.fontSize = 60;
                return;
        }
    }
}
