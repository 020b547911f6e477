/*
 * Runs the start menu. On load it seeds default music and sound settings, hides every panel and
 * the game mode menu, and shows the saved head piece on the menu character. Each show or hide
 * method toggles one panel; playGame and charSelect leave the menu by loading a scene by build
 * index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenu : MonoBehaviour
{
	public GameObject tutorial;
	public GameObject highScorePanel;
	public GameObject optionPanel;
	public GameObject gameModeMenu;
	public GameObject creditPanel;

	public SkinList skinItemList;
	public GameObject charModel;
	public Transform headObjRoot;
	private int mHeadIdx;

    // Use this for initialization
    void Start()
    {
		// Defaults are written only when the key is missing, so a saved off state of 0 survives
		// later launches.
		if(!PlayerPrefs.HasKey("musicState")){
			PlayerPrefs.SetInt("musicState",1);		
		}
		if(!PlayerPrefs.HasKey("sfxState")){
			PlayerPrefs.SetInt("sfxState",1);		
		}	

		tutorial.SetActive(false);
		hideOptionPanel();
		hideScorePanel();
		hideCreditPanel();
		gameModeMenu.SetActive(false);

		// GetInt returns 0 when HeadIdx was never saved, which selects the plain character model.
		mHeadIdx = PlayerPrefs.GetInt("HeadIdx");

		ChangeHeadPiece();
    }

	void ChangeHeadPiece(){
        // Index 0 shows the base model. Any other index spawns that entry's prefab under
        // headObjRoot at its menu position and scale, and hides the base model.
        if(mHeadIdx!=0){
            GameObject head;
            head = Instantiate(skinItemList.headList[mHeadIdx].skinPrefab, Vector3.zero, Quaternion.identity, headObjRoot);
            head.transform.localPosition = skinItemList.headList[mHeadIdx].mainMenuPos;
            head.transform.Rotate(-90.0f, 0.0f, -90.0f);
            head.transform.localScale = Vector3.one * skinItemList.headList[mHeadIdx].inGameScale;
            charModel.SetActive(false);
        }else{
            charModel.SetActive(true);
        }
	}

	public void showGameSelector(){
		gameModeMenu.SetActive(true);
	}

	public void hideGameSelector(){
		gameModeMenu.SetActive(false);
	}

	public void playGame(int idx){
        SceneManager.LoadScene(idx);
	}

	public void charSelect(){
       SceneManager.LoadScene(1);
	}

	public void showTut(){
		tutorial.SetActive(true);
	}

	public void hideTut(){
		tutorial.SetActive(false);
	}

	public void showScorePanel(){
		highScorePanel.SetActive(true);
	}

	public void hideScorePanel(){
		highScorePanel.SetActive(false);
	}

	public void showOptionPanel(){
		optionPanel.SetActive(true);
	}

	public void hideOptionPanel(){
		optionPanel.SetActive(false);
	}

	public void showCreditPanel(){
		creditPanel.SetActive(true);
	}

	public void hideCreditPanel(){
		creditPanel.SetActive(false);
	}

}
