/*
 * Localizes the character menu at start. The stored languageIdx picks a culture from languages for
 * SmartLocalization and a short code for TinyLocalization. Then labels get their texts and a
 * per-language set of fonts and sizes. The language changes must come before SetTextValues, since
 * that reads texts from the currently loaded language.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using TinyLocalization;

public class CharMenuLanguage : MonoBehaviour {

    //+유니티 인스펙터 변수
    public Text go;
    public Text back;
    public Text purchase01;
    public Text purchase02;
    public Text yes;
    public Text no;
    public Text yes2;
    public Text no2;
    public Text ok;
    public Text get;
    public Text get2;
    public Text rewardPts;
    public Text seasonPass;
    public Text seasonPass02;
    public Text iap;
    public Text iapResult;

    /// <summary>
    /// Name labels in two rows; SetTextFont indexes namesGrpBot with namesGrpTop's length, so Bot
    /// needs at least as many entries.
    /// </summary>
    public Text[] namesGrpTop;
    public Text[] namesGrpBot;

    /// <summary>
    /// Culture code per language index, compared with SmartLocalization's loaded culture and
    /// matched against the SetTextFont cases.
    /// </summary>
    public string[] languages;
    //-유니티 인스펙터 변수

    int mLanguageIdx;

    /// <summary>
    /// Code passed to TinyLocalization: index 0 gives "en", 1 gives "tw", 2 gives "jp".
    /// </summary>
    string mLocalizationCode;

    // Use this for initialization
    void Start () {

        // A missing key reads as 0, so a first run uses languages[0].
        mLanguageIdx = PlayerPrefs.GetInt("languageIdx");

        // ChangeLanguage is called only when the loaded culture differs, so the same culture is
        // not loaded again.
        if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode != languages[mLanguageIdx])
        {
            LanguageManager.Instance.ChangeLanguage(languages[mLanguageIdx]);
        }

        // Index values other than 0, 1 and 2 match no case and leave mLocalizationCode as it was.
        switch (mLanguageIdx)
        {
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

        LocalizationManager.ChangeLanguage(mLocalizationCode);

        // change language
        NameController.Instance.SwitchName("head");

        // Texts are set before fonts; SetTextFont changes only font and size, never text.
        SetTextValues();
        SetTextFont();
    }

    /// <summary>
    /// Only these labels get text here; purchase01, purchase02, get, get2, seasonPass and
    /// seasonPass02 keep what they already show and receive only fonts and sizes below.
    /// </summary>
    void SetTextValues() {

        go.text = LanguageManager.Instance.GetTextValue("GO");
        back.text = LanguageManager.Instance.GetTextValue("back");

        yes.text = LanguageManager.Instance.GetTextValue("yes");
        no.text = LanguageManager.Instance.GetTextValue("no");
        // The second yes label carries the fixed price suffix appended after the translated word.
        yes2.text = LanguageManager.Instance.GetTextValue("yes") + "(USD $1.99)";
        no2.text = LanguageManager.Instance.GetTextValue("no");
        ok.text = LanguageManager.Instance.GetTextValue("OK");

        iap.text = LanguageManager.Instance.GetTextValue("IAP");
        iapResult.text = LanguageManager.Instance.GetTextValue("purchaseSuccessful");

        // A colon is appended, so a text value X is shown as "X:".
        rewardPts.text = LanguageManager.Instance.GetTextValue("rewardPoint") + ":";
    }

    void SetTextFont()
    {

        // All seven fonts are loaded from Resources on each call, whatever the language; the
        // as-cast yields null if a name is missing or is not a Font.
        Font fontEn = (Resources.Load("DOVES", typeof(Font))) as Font;
        Font fontEn2 = (Resources.Load("Rudiment", typeof(Font))) as Font;

        Font fontTw = (Resources.Load("salmon_title01", typeof(Font))) as Font;
        Font fontTw2 = (Resources.Load("salmon_text", typeof(Font))) as Font;

        Font fontHoso = (Resources.Load("GenJyuuGothic-Light", typeof(Font))) as Font;

        Font fontJp = (Resources.Load("KodomoRounded-Light", typeof(Font))) as Font;
        Font fontJp2 = (Resources.Load("AsobiMemogaki-Regular-1-01", typeof(Font))) as Font;

        // Switches on the culture string, not the index; both the full culture codes and the short
        // en, tw, jp codes have cases, and a value matching none leaves every font unchanged.
        switch (languages[mLanguageIdx])
        {
            case "en-US":

                rewardPts.font = fontEn2;
                purchase01.font = fontEn2;
                purchase02.font = fontEn2;

                // The loop first sets every name to 138, then entry 0 is shrunk to 120 below, so
                // index 0 ends smaller.
                for (int i = 0; i < namesGrpTop.Length; i++)
                {
                    namesGrpTop[i].font = fontEn;
                    namesGrpTop[i].fontSize = 138;

                    namesGrpBot[i].font = fontEn;
                    namesGrpBot[i].fontSize = 138;
                }

                namesGrpTop[0].fontSize = 120;
                namesGrpBot[0].fontSize = 120;

                break;

            // For Traditional Chinese, go, back and the names use fontTw, the dialog text and
            // buttons use fontHoso, and the rewardPts, seasonPass and get labels use fontTw2.
            case "zh-CHT":

                rewardPts.font = fontTw2;
                purchase01.font = fontHoso;
                purchase02.font = fontHoso;

                back.font = fontTw;
                go.font = fontTw;

                yes.font = fontHoso;
                yes2.font = fontHoso;
                no.font = fontHoso;
                no2.font = fontHoso;
                ok.font = fontHoso;

                seasonPass.font = fontTw2;
                seasonPass02.font = fontTw2;

                iap.font = fontHoso;
                iapResult.font = fontHoso;

                get.font = fontTw2;
                get2.font = fontTw2;


                for (int i = 0; i < namesGrpTop.Length; i++)
                {
                    namesGrpTop[i].font = fontTw;
                    namesGrpTop[i].fontSize = 138;

                    namesGrpBot[i].font = fontTw;
                    namesGrpBot[i].fontSize = 138;
                }

                namesGrpTop[0].fontSize = 120;
                namesGrpBot[0].fontSize = 120;

                // Only go is enlarged; back keeps its existing size in this case.
                go.fontSize = 138;

                rewardPts.fontSize = 60;

                purchase01.fontSize = 60;
                purchase02.fontSize = 60;

                yes.fontSize = 60;
                yes2.fontSize = 60;
                no.fontSize = 60;
                no2.fontSize = 60;
                ok.fontSize = 60;

                seasonPass.fontSize = 60;
                seasonPass02.fontSize = 60;

                iap.fontSize = 60;
                iapResult.fontSize = 60;

                get.fontSize = 72;
                get2.fontSize = 72;


                break;

            // Follows the Chinese layout with the Jp fonts, but names drop to 124 with entry 0 at
            // 100, and rewardPts is 68.
            case "ja-JP":

                rewardPts.font = fontJp2;
                purchase01.font = fontHoso;
                purchase02.font = fontHoso;

                back.font = fontJp;
                go.font = fontJp;

                yes.font = fontHoso;
                yes2.font = fontHoso;
                no.font = fontHoso;
                no2.font = fontHoso;
                ok.font = fontHoso;

                seasonPass.font = fontJp2;
                seasonPass02.font = fontJp2;

                iap.font = fontHoso;
                iapResult.font = fontHoso;

                get.font = fontJp2;
                get2.font = fontJp2;

                for (int i = 0; i < namesGrpTop.Length; i++)
                {
                    namesGrpTop[i].font = fontJp;
                    namesGrpTop[i].fontSize = 124;

                    namesGrpBot[i].font = fontJp;
                    namesGrpBot[i].fontSize = 124;
                }

                namesGrpTop[0].fontSize = 100;
                namesGrpBot[0].fontSize = 100;

                go.fontSize = 138;

                rewardPts.fontSize = 68;


                back.fontSize = 60;

                purchase01.fontSize = 60;
                purchase02.fontSize = 60;

                yes.fontSize = 60;
                yes2.fontSize = 60;
                no.fontSize = 60;
                no2.fontSize = 60;
                ok.fontSize = 60;

                seasonPass.fontSize = 60;
                seasonPass02.fontSize = 60;

                iap.fontSize = 60;
                iapResult.fontSize = 60;

                get.fontSize = 72;
                get2.fontSize = 72;

                break;

            // The short en case sets fonts like en-US but skips the smaller entry-0 size, so every
            // name stays at 138.
            case "en":

                rewardPts.font = fontEn2;
                purchase01.font = fontEn2;
                purchase02.font = fontEn2;

                for (int i = 0; i < namesGrpTop.Length; i++)
                {
                    namesGrpTop[i].font = fontEn;
                    namesGrpTop[i].fontSize = 138;

                    namesGrpBot[i].font = fontEn;
                    namesGrpBot[i].fontSize = 138;
                }

                break;

            // Unlike zh-CHT, seasonPass uses fontHoso, seasonPass02 keeps its font, the get labels
            // are 60 instead of 72, and name entry 0 stays at 138.
            case "tw":

                rewardPts.font = fontTw2;
                purchase01.font = fontHoso;
                purchase02.font = fontHoso;

                back.font = fontTw;
                go.font = fontTw;

                yes.font = fontHoso;
                yes2.font = fontHoso;
                no.font = fontHoso;
                no2.font = fontHoso;
                ok.font = fontHoso;

                seasonPass.font = fontHoso;

                iap.font = fontHoso;
                iapResult.font = fontHoso;


                get.font = fontTw2;
                get2.font = fontTw2;

                for (int i = 0; i < namesGrpTop.Length; i++)
                {
                    namesGrpTop[i].font = fontTw;
                    namesGrpTop[i].fontSize = 138;

                    namesGrpBot[i].font = fontTw;
                    namesGrpBot[i].fontSize = 138;
                }

                go.fontSize = 138;

                rewardPts.fontSize = 60;

                purchase01.fontSize = 60;
                purchase02.fontSize = 60;

                yes.fontSize = 60;
                yes2.fontSize = 60;
                no.fontSize = 60;
                no2.fontSize = 60;
                ok.fontSize = 60;

                seasonPass.fontSize = 60;
                seasonPass02.fontSize = 60;

                iap.fontSize = 60;
                iapResult.fontSize = 60;

                get.fontSize = 60;
                get2.fontSize = 60;

                break;

            // Uses fontHoso for rewardPts, seasonPass and the get labels, sets rewardPts to 48,
            // and sizes seasonPass02 without changing its font.
            case "jp":

                rewardPts.font = fontHoso;
                purchase01.font = fontHoso;
                purchase02.font = fontHoso;

                back.font = fontJp;
                go.font = fontJp;

                yes.font = fontHoso;
                yes2.font = fontHoso;
                no.font = fontHoso;
                no2.font = fontHoso;
                ok.font = fontHoso;

                seasonPass.font = fontHoso;

                iap.font = fontHoso;
                iapResult.font = fontHoso;

 
                get.font = fontHoso;
                get2.font = fontHoso;

                for (int i = 0; i < namesGrpTop.Length; i++)
                {
                    namesGrpTop[i].font = fontJp;
                    namesGrpTop[i].fontSize = 138;

                    namesGrpBot[i].font = fontJp;
                    namesGrpBot[i].fontSize = 138;
                }

                go.fontSize = 138;

                rewardPts.fontSize = 48;

                back.fontSize = 60;

                purchase01.fontSize = 60;
                purchase02.fontSize = 60;

                yes.fontSize = 60;
                yes2.fontSize = 60;
                no.fontSize = 60;
                no2.fontSize = 60;
                ok.fontSize = 60;

                seasonPass.fontSize = 60;
                seasonPass02.fontSize = 60;

                iap.fontSize = 60;
                iapResult.fontSize = 60;

                get.fontSize = 60;
                get2.fontSize = 60;

                break;

        }
    }
}
