/*
 * Places the icon prefab of the saved head skin under the mask. A missing "HeadIdx" key falls back
 * to index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadIconControl : MonoBehaviour {

	public SkinList skinItemList;
	public RectTransform maskTrans;

	// Use this for initialization
	void Start () {
		int mIdx = PlayerPrefs.GetInt ("HeadIdx");
		GameObject.Instantiate (skinItemList.headList[mIdx].skinIconPrefab, maskTrans);
	}

	
}
