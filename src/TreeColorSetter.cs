/*
 * Shows only the tree top matching the stage theme index and hides the rest. Only indices 0 to 2
 * are read, and a theme outside that range hides all three.
 */
using UnityEngine;

public class TreeColorSetter : MonoBehaviour {

	public GameObject[] treeTops;

	// Use this for initialization
	void Start () {
		int themeIdx = StageThemeChanger.Instance.GetThemeIdx();

		for(int i=0;i<3;i++){
			if(i == themeIdx){
				treeTops[i].SetActive(true);
			}else{
				treeTops[i].SetActive(false);
			}
		}
	}
}
