using UnityEngine;

public class MainMenuCharPosCtrl : MonoBehaviour {

	public Animator charAnim;

	void Start () {
		// Replaces any inspector value with this object's own Animator.
		charAnim = this.gameObject.GetComponent<Animator>();
		// Starts three states on layers 2, 1 and 3 at fixed normalized times.
		charAnim.Play("L_stroke", 2, 0.37f);
		charAnim.Play("R_stroke", 1, 0.87f);
		charAnim.Play("Kick", 3, 0.10f);
	}
}
