/*
 * Dresses the in-game character from the indices CharMenu saved. Awake reads HeadIdx and ButtIdx
 * and, for each non-zero index, spawns the SkinList prefab, places it and hands its Animator to
 * the InputControl script; index 0 sets that Animator field to null instead.
 */
using UnityEngine;

public class CharSkinCtrl : MonoBehaviour {

    //+Variables
    public InputControl inputScript;
    public Transform skinParentTrans;
    public Transform headPieceRootTrans;
    public SkinList skinItemList;
    public GameObject shorts;
    //-Variables

    int mHeadIdx;
    int mTailIdx;
    
    private void Awake()
    {

        // Missing keys read as 0, which gives no extra pieces.
        mHeadIdx = PlayerPrefs.GetInt("HeadIdx");
        mTailIdx = PlayerPrefs.GetInt("ButtIdx");

        ChangeHeadPiece();
        ChangeButtPiece();
    }

    void ChangeHeadPiece()
    {        
        if(mHeadIdx == 0)
        {
            inputScript.headPieceAnim = null;
        }
        else
        {
            GameObject newHead = Instantiate(skinItemList.headList[mHeadIdx].skinPrefab, Vector3.zero, Quaternion.identity, skinParentTrans);        
            newHead.transform.localScale = Vector3.one * skinItemList.headList[mHeadIdx].inGameScale;
            newHead.transform.localPosition = skinItemList.headList[mHeadIdx].inGamePos;
            newHead.transform.Rotate(-20, 0, 0);
            newHead.GetComponent<Animator>().enabled = true;
            inputScript.headPieceAnim = newHead.GetComponent<Animator>();
            // The parent setter keeps world position, so the pose computed under skinParentTrans
            // carries over to headPieceRootTrans.
            newHead.transform.parent = headPieceRootTrans;
        }
    }

    void ChangeButtPiece()
    {
        if (mTailIdx == 0)
        {
            inputScript.buttPieceAnim = null;
        }
        else
        {
            GameObject newButt = Instantiate(skinItemList.tailList[mTailIdx].skinPrefab, Vector3.zero, Quaternion.identity, skinParentTrans);            
            newButt.transform.localScale = Vector3.one * skinItemList.tailList[mTailIdx].inGameScale;
            newButt.transform.localPosition = skinItemList.tailList[mTailIdx].inGamePos;
            newButt.GetComponent<Animator>().enabled = true;
            inputScript.buttPieceAnim = newButt.GetComponent<Animator>();

            // Shorts stay visible only for the tails named skin020 and skin029; index 0 never
            // reaches this and leaves shorts untouched.
            if(skinItemList.tailList[mTailIdx].nameKey != "skin020" && skinItemList.tailList[mTailIdx].nameKey != "skin029")
            {
                shorts.SetActive(false);
            }

        }
    }
}
