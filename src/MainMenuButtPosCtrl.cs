/*
 * In the scene with build index 1, jumps this object's Animator "Kick" state on layer 1 to 10%
 * through during Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuButtPosCtrl : MonoBehaviour {

	private Animator mButtAnim;

	void Awake ()
	{
		this.mButtAnim = this.gameObject.GetComponent<Animator>();

		if(SceneManager.GetActiveScene().buildIndex == 1)
		{
			this.setPos();
		}
	}

	public void setPos()
	{
        this.mButtAnim.Play("Kick", 1, 0.10f);
	}
}
