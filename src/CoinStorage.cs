/*
 * Keeps the saved coin total on screen and adds one coin per addCoin call, writing the new total
 * to PlayerPrefs each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinStorage : MonoBehaviour {

    int mCoinTotal;
    public Text coinText;

    void Start()
    {
        mCoinTotal = PlayerPrefs.GetInt("coinTotal");
        this.coinText.text = mCoinTotal.ToString();
    }

	public void addCoin() {
        mCoinTotal++;
        PlayerPrefs.SetInt("coinTotal", mCoinTotal);
        this.coinText.text = mCoinTotal.ToString();
    }
}
