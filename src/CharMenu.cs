/*
 * Drives the character customization menu. Head and tail pieces are cycled by index, and each
 * change toggles which piece is shown, checks its saved unlock key and shows a points-buy or
 * in-app button for a locked piece. Only unlocked or default indices are written back to HeadIdx
 * and ButtIdx, so a locked preview is never stored as the player's choice. Buying runs
 * showConfirmPanel, which stores the price and target item, then confirmPurchase, which spends
 * coins and unlocks the item, then hidePurchasePanel, which clears that state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharMenu : MonoBehaviour {

    public static CharMenu Instance { get; protected set; }
    
    //+유니티 인스펙터 변수
    public SkinList skinItemList; 

    public GameObject[] headPieces;
    public GameObject[] buttPieces;
    public GameObject halfText01;
    public GameObject halfText02;

    public GameObject buyHeadBtn;
    public GameObject buyButtBtn;
    public GameObject iapHeadBtn;
    public GameObject iapButtBtn;

    public GameObject pointerL;
    public GameObject pointerR;

    public Button startBtn;

    //-유니티 인스펙터 변수
    int mHeadIdx = 0;
    int mButtIdx = 0;
    /// <summary>
    /// Coin balance cached from coinTotal; each spend or grant writes it back to PlayerPrefs and
    /// coinText.
    /// </summary>
    int mCoin;
    /// <summary>
    /// Price of the item picked in showConfirmPanel; read by confirmPurchase and reset to 0 in
    /// hidePurchasePanel.
    /// </summary>
    int mPrice;

    /// <summary>
    /// Item being bought between showConfirmPanel and hidePurchasePanel; confirmPurchase unlocks
    /// its CheckSkinUnlock.
    /// </summary>
    GameObject currentItem;


    //+구매 동작 관련 변수
    public Text coinText;
    public GameObject exchangePanel;
    public GameObject iapPanel;
    public GameObject resultPanel;
    public GameObject purchaseResultPanel;
    public Text confirmMsg;
    public GameObject panelBG;
    //-구매 동작 관련 변수

    // Use this for initialization
    void Start () {

        // Singleton
        if (CharMenu.Instance != null) { Debug.LogError("CharMenu conflict"); }
        // The assignment runs even after the conflict error, so the most recently started CharMenu
        // wins.
        CharMenu.Instance = this;

        // All purchase popups and their shared backdrop start hidden; the show methods reopen
        // them.
        exchangePanel.SetActive(false);
        iapPanel.SetActive(false);
        resultPanel.SetActive(false);
        purchaseResultPanel.SetActive(false);
        panelBG.SetActive(false);

        // On first run only HeadIdx is checked, but both indices are seeded with the default piece
        // 0.
        if (!PlayerPrefs.HasKey("HeadIdx"))
        {
            PlayerPrefs.SetInt("HeadIdx", 0);
            PlayerPrefs.SetInt("ButtIdx", 0);
        }

        mHeadIdx = PlayerPrefs.GetInt("HeadIdx");
        mButtIdx = PlayerPrefs.GetInt("ButtIdx");


        buyHeadBtn.SetActive(false);
        buyButtBtn.SetActive(false);
        iapHeadBtn.SetActive(false);
        iapButtBtn.SetActive(false);

        // pointerL is left to changeButtPiece, which sets it right below either way.
        pointerR.SetActive(false);      

        
        /// DUAL COIN
        mCoin = PlayerPrefs.GetInt("coinTotal");
        coinText.text = mCoin.ToString();
        // Both refresh calls also run setStartBtnState, so the start button is set before any
        // input.
        changeButtPiece();
        changeHeadPiece();
    }
	
	
	public void nextHeadPiece()
    {
        // Wraps around: with 4 head pieces, index 3 goes to 0, and prevHeadPiece takes 0 to 3.
        if(mHeadIdx < headPieces.Length -1)
        {
            mHeadIdx++;
        }
        else
        {
            mHeadIdx = 0;
        }

        changeHeadPiece();
    }

    public void prevHeadPiece()
    {
        if (mHeadIdx>0)
        {
            mHeadIdx--;
        }
        else
        {
            mHeadIdx = headPieces.Length - 1;
        }

        changeHeadPiece();
    }

    /// <summary>
    /// Same wrap-around as the head methods, over buttPieces.
    /// </summary>
    public void nextButtPiece()
    {
        if (mButtIdx < buttPieces.Length - 1)
        {
            mButtIdx++;
        }
        else
        {
            mButtIdx = 0;
        }

        changeButtPiece();
    }

    public void prevButtPiece()
    {
        if (mButtIdx > 0)
        {
            mButtIdx--;
        }
        else
        {
            mButtIdx = buttPieces.Length - 1;
        }

        changeButtPiece();
    }

    /// <summary>
    /// Shows only the selected head, then picks the purchase UI from its saved unlock key; a key of
    /// 0 on any non-default index counts as locked.
    /// </summary>
    public void changeHeadPiece()
    {
        for (int i = 0; i < headPieces.Length; i++)
        {
            if (i == mHeadIdx) { headPieces[i].SetActive(true); } else { headPieces[i].SetActive(false); }
        }


        /// DUAL COIN
        if (PlayerPrefs.GetInt(headPieces[mHeadIdx].GetComponent<CheckSkinUnlock>().keyName) == 0 && mHeadIdx > 0)
        {
            // A positive price offers a points purchase; zero or less shows the in-app button
            // instead.
            int price = headPieces[mHeadIdx].GetComponent<CheckSkinUnlock>().price;

            if (price > 0)
            {
                buyHeadBtn.SetActive(true);
                iapHeadBtn.SetActive(false);
                // The buy button's second child holds the price label, so a price of 300 shows
                // "(300) pts".
                buyHeadBtn.transform.GetChild(1).GetComponent<Text>().text = "(" + price.ToString() + ") pts";
            }
            else
            {
                buyHeadBtn.SetActive(false);
                iapHeadBtn.SetActive(true);
            }

            // The head uses pointerR as its locked marker, the tail pointerL.
            pointerR.SetActive(true);
        }
        else
        {          
            buyHeadBtn.SetActive(false);
            iapHeadBtn.SetActive(false);            
            pointerR.SetActive(false);
            // Saved only when unlocked or default, so reopening the menu restores a wearable head.
            PlayerPrefs.SetInt("HeadIdx", mHeadIdx);
        }

        setStartBtnState();

        // change language
        NameController.Instance.SwitchName("head");
    }

    public void changeButtPiece()
    {
        for (int i = 0; i < buttPieces.Length; i++)
        {
            if (i == mButtIdx)
            {
                buttPieces[i].SetActive(true);

                // Index 0 is skipped, so the default tail needs no MainMenuButtPosCtrl component.
                if (i > 0)
                {
                    buttPieces[i].GetComponent<MainMenuButtPosCtrl>().setPos();
                }
            }
            else
            {
                buttPieces[i].SetActive(false);
            }
        }


        /// DUAL COIN
        if (PlayerPrefs.GetInt(buttPieces[mButtIdx].GetComponent<CheckSkinUnlock>().keyName) == 0 && mButtIdx > 0)
        {
            int price = buttPieces[mButtIdx].GetComponent<CheckSkinUnlock>().price;

            if (price > 0)
            {
                buyButtBtn.SetActive(true);
                iapButtBtn.SetActive(false);
                buyButtBtn.transform.GetChild(1).GetComponent<Text>().text = "(" + price.ToString() + ") pts" ;
            }
            else
            {
                buyButtBtn.SetActive(false);
                iapButtBtn.SetActive(true);
            }

            pointerL.SetActive(true);
        }
        else
        {          
            buyButtBtn.SetActive(false);
            iapButtBtn.SetActive(false);
            pointerL.SetActive(false);
            // Same rule as the head: only an unlocked or default tail index is persisted.
            PlayerPrefs.SetInt("ButtIdx", mButtIdx);
        }

        setStartBtnState();

        // change language
        NameController.Instance.SwitchName("tail");
    }

    public void startGame()
    {
        // Scenes load by build index, 2 here and 0 in back(), so reordering scenes in the build
        // settings changes the targets.
        SceneManager.LoadScene(2);
    }

    public void back()
    {
        SceneManager.LoadScene(0);
    }

    void setStartBtnState()
    {
        bool startBtnInteractable;

        // Both pieces at default can always start; otherwise both keys must be 1, giving a sum
        // above 1.
        if (mHeadIdx == 0 && mButtIdx == 0)
        {
            startBtnInteractable = true;
        }
        else
        {
            startBtnInteractable = (PlayerPrefs.GetInt(headPieces[mHeadIdx].GetComponent<CheckSkinUnlock>().keyName) + PlayerPrefs.GetInt(buttPieces[mButtIdx].GetComponent<CheckSkinUnlock>().keyName)) > 1 ? true : false;
        }

        startBtn.interactable = startBtnInteractable;

        if (startBtnInteractable)
        {
            // The label's color is set by hand to the button's normal or disabled color to match
            // the interactable state.
            startBtn.transform.GetChild(0).GetComponent<Text>().color = startBtn.colors.normalColor;
        }
        else
        {
            startBtn.transform.GetChild(0).GetComponent<Text>().color = startBtn.colors.disabledColor;
        }
    }

    public int getHeadIdx()
    {
        return mHeadIdx;
    }

    public int getButtIdx()
    {
        return mButtIdx;
    }


    /// DUAL COIN - PURCHASE ITEM
    public void showConfirmPanel(string piece)
    {
        // Stays 0 if piece is neither "head" nor "butt", in which case mPrice and currentItem keep
        // their earlier values.
        int itemIdx = 0;

        // The piece key itself is translated and added after the item's own name in the message.
        string itemName = TinyLocalization.LocalizationManager.GetTranslation(piece).ToString();  //name
       

        if (piece == "head")
        {
            mPrice = headPieces[mHeadIdx].GetComponent<CheckSkinUnlock>().price;
            currentItem = headPieces[mHeadIdx];
            itemIdx = mHeadIdx;
        }

        if (piece == "butt")
        {
            mPrice = buttPieces[mButtIdx].GetComponent<CheckSkinUnlock>().price;
            currentItem = buttPieces[mButtIdx];
            itemIdx = mButtIdx;
        }


        // Nothing opens for a price of 0 or less.
        if (mPrice > 0)
        {
            panelBG.SetActive(true);
            exchangePanel.SetActive(true);
            exchangePanel.GetComponent<Animator>().Play("purchaseWindowOpen", 0, 0);

            // Relies on skinItemList.headList and tailList lining up index for index with
            // headPieces and buttPieces.
            string itemNameKey = piece == "butt" ? skinItemList.tailList[itemIdx].nameKey : skinItemList.headList[itemIdx].nameKey;

            // For languageIdx 2 the price comes first and the second message part follows the
            // names, giving a different word order.
            if (PlayerPrefs.GetInt("languageIdx") != 2)
            {
                confirmMsg.text = SmartLocalization.LanguageManager.Instance.GetTextValue("PurchaseMsg01_1") + mPrice.ToString() + " " + SmartLocalization.LanguageManager.Instance.GetTextValue("PurchaseMsg01_2") + TinyLocalization.LocalizationManager.GetTranslation(itemNameKey).ToString() + " " + itemName + "?";
            }
            else
            {
                confirmMsg.text =  mPrice.ToString() + " " + SmartLocalization.LanguageManager.Instance.GetTextValue("PurchaseMsg01_1") + TinyLocalization.LocalizationManager.GetTranslation(itemNameKey).ToString() + " " + itemName + SmartLocalization.LanguageManager.Instance.GetTextValue("PurchaseMsg01_2") + "?";
            }

        }
    }

    public void showIapPanel()
    {
        panelBG.SetActive(true);
        iapPanel.SetActive(true);
    }

    public void hideIapPanel()
    {
        panelBG.SetActive(false);
        iapPanel.SetActive(false);
    }

    public void hideConfirmPanel(bool hideBG)
    {
        // The coroutine is started by name, so the string must match CloseConfirmPanel exactly.
        StartCoroutine("CloseConfirmPanel", hideBG);
    }

    public void showPurchaseResultPanel()
    {
        panelBG.SetActive(true);
        purchaseResultPanel.SetActive(true);
    }

    public void hidePurchaseResultPanel()
    {
        purchaseResultPanel.SetActive(false);
        panelBG.SetActive(false);
    }


    IEnumerator CloseConfirmPanel(bool hideBG)
    {
        exchangePanel.GetComponent<Animator>().Play("purchaseWindowClose", 0, 0);

        // The short wait lets the close animation start before the panel is deactivated.
        yield return new WaitForSeconds(0.05f);

        exchangePanel.SetActive(false);
        if (hideBG)
        {
            panelBG.SetActive(false);
        }
    }

    public void confirmPurchase()
    {
        // Passing false keeps panelBG up, because the result panel opens straight after.
        hideConfirmPanel(false);

        resultPanel.SetActive(true);
        resultPanel.GetComponent<Animator>().Play("purchaseWindowOpen", 0, 0);

        // With 500 coins and a price of 300, 200 is left and saved to coinTotal; with 200 coins
        // against 300, only the failure text appears and nothing changes.
        if (mCoin >= mPrice)
        {
            mCoin = mCoin - mPrice;
            PlayerPrefs.SetInt("coinTotal", mCoin);
            coinText.text = mCoin.ToString();
            currentItem.GetComponent<CheckSkinUnlock>().unlockSkin();
            resultPanel.transform.GetChild(0).GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("PurchaseMsg02_1");

            // Re-running both refreshes hides the buy buttons and now persists the index, since
            // the key reads 1.
            changeHeadPiece();
            changeButtPiece();
        }
        else
        {
            resultPanel.transform.GetChild(0).GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("PurchaseMsg02_2");
        }
    }

    public void hidePurchasePanel()
    {
        // Ends the purchase flow by dropping the stored item and price before the result panel
        // closes.
        currentItem = null;
        mPrice = 0;
        StartCoroutine("ClosePurchasePanel");
    }

    IEnumerator ClosePurchasePanel()
    {
        resultPanel.GetComponent<Animator>().Play("purchaseWindowClose", 0, 0);

        yield return new WaitForSeconds(0.05f);

        panelBG.SetActive(false);
        resultPanel.SetActive(false);
    }


    /// Reset Player Data
    public void resetPlayerPrefs()
    {
        // After DeleteAll every GetInt here returns 0, so coins show 0 and non-default pieces read
        // as locked until their keys are written again.
        PlayerPrefs.DeleteAll();

        int totalCoin = PlayerPrefs.GetInt("coinTotal");
        mCoin = totalCoin;
        coinText.text = mCoin.ToString();

        changeButtPiece();
        changeHeadPiece();
    }

    public void giveRewardPoints()
    { 
        // Reads the saved total rather than mCoin, adds 10000 and writes both back, so 250 becomes
        // 10250.
        int totalCoin = PlayerPrefs.GetInt("coinTotal");
        totalCoin = totalCoin + 10000;
        PlayerPrefs.SetInt("coinTotal", totalCoin);
        mCoin = totalCoin;
        coinText.text = mCoin.ToString();
    }
}
