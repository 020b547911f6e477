using UnityEngine;

public class CheckSkinUnlock : MonoBehaviour {

    //+유니티 인스펙터 변수
    public string keyName;  //PP 저장하는 이름
    public string itemName;
    public int state;       
    //-유니티 인스펙터 변수
    
    /// DUAL COIN
    public int price;

    public string iapId;
    public float iapPrice;

    /// <summary>
    /// Creates the key at the inspector state the first time; after that it raises the saved
    /// value up to the inspector state but never lowers it.
    /// </summary>
    void Awake()
    {
        if (!PlayerPrefs.HasKey(keyName))
        {
            PlayerPrefs.SetInt(keyName, state);           
        }
        else
        {
            if (PlayerPrefs.GetInt(keyName) < state)
            {
                PlayerPrefs.SetInt(keyName, state);
            }
        }        
    }

    public void unlockSkin()
    {
        // Setting state to 1 makes Awake keep the unlock later as well.
        state = 1;
        PlayerPrefs.SetInt(keyName, state);
    }
}
