/*
 * Animates an arrow hint in a sibling Text, adding one dash every 0.05 seconds. It then loops,
 * hands off to another StrokeHint, or clears, depending on the reapeat and callTheOther flags set
 * before starting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StrokeHint : MonoBehaviour {
	private Text textField;

	public StrokeHint anotherScript;
	public bool reapeat = true;
	public bool callTheOther;

	// Use this for initialization
	void Awake () {
		// Needs a Text on the same GameObject. It is cleared at once so nothing shows before
		// StartAnimation.
		textField = GetComponent<Text>();
		textField.text = string.Empty;
	}

	public void StartAnimation(){
		StartCoroutine("HintAnimation");
	}

	public void StopAnimation(){
		// Stopping by name also ends a restarted loop. The text is cleared because stopping leaves
		// the last frame showing.
		StopCoroutine("HintAnimation");
		textField.text = string.Empty;
	}

	IEnumerator HintAnimation(){
		textField.text = ">";
		yield return new WaitForSeconds(0.05f);
		textField.text = "->";
		yield return new WaitForSeconds(0.05f);
		textField.text = "-->";
		yield return new WaitForSeconds(0.05f);
		textField.text = "--->";
		yield return new WaitForSeconds(0.05f);
		textField.text = "---->";
		yield return new WaitForSeconds(0.05f);
		textField.text = "----->";

		// reapeat takes priority over callTheOther. With reapeat off and callTheOther on both
		// hints, the two hand over to each other and alternate with no end.
		if(reapeat){
			yield return new WaitForSeconds(1f);
			// Each cycle starts a fresh coroutine by name, which StopCoroutine("HintAnimation")
			// still catches.
			StartCoroutine("HintAnimation");
		}else if(callTheOther){
			yield return new WaitForSeconds(0.2f);
			textField.text = string.Empty;
			anotherScript.StartAnimation();
		}else{
			yield return new WaitForSeconds(0.5f);
			textField.text = string.Empty;
		}

	}
}
