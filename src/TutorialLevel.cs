/*
 * Runs the tutorial as a five step state machine. Update checks the flag for the current
 * tutorialState; once that flag is set, the state advances and a coroutine shows timed messages,
 * switches stroke hints and unlocks the next input on InputControl. tutorialSwitch(true) starts
 * with only the left stroke enabled. The later steps unlock the right stroke, both strokes, kick
 * and strife, in that order. After the last step it saves tutorialDone, starts the game through
 * GameStart, and destroys its objects and itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialLevel : MonoBehaviour {
	public static TutorialLevel Instance { get; protected set; }

	public GameObject poleObj;
	public GameObject tutorialGrp;
	public int tutorialState = 0;
	public StrokeHint strokeHintL;
	public StrokeHint strokeHintR;

	public bool leftStrokeDone = false;
	public bool rightStrokeDone = false;
	public bool perfectStrokeDone = false;
	public bool kickDone = false;
	public bool strifeDone = false;
	public bool timetoDone = false;

	public GameObject circle01;

	void Awake(){

		// A second instance only logs an error, then replaces the first as Instance.
		if (Instance != null)
		{
			Debug.LogError("TutorialLevel conflict");
		}
		Instance = this;

		// Hidden until the strife step's coroutine briefly shows it.
		circle01.SetActive(false);

	}

	/// <summary>
	/// Passing false skips the tutorial, removing the pole, the tutorial group and this component.
	/// </summary>
	public void tutorialSwitch(bool state){
		if(state == true){
			//activate objects
			poleObj.SetActive(true);

			TutorialMessageDisplay.Instance.tutorialBG.SetActive(true);
			// The coroutines below follow each nonzero value passed here with a wait of that
			// length, or 0.1 seconds more. 0 is passed for the message left up while the player
			// acts.
			TutorialMessageDisplay.Instance.showNextMessage(0f);

			strokeHintL.reapeat = true;
			strokeHintL.callTheOther = false;
			strokeHintL.StartAnimation();

			InputControl.Instance.disableInput = false;
			InputControl.Instance.disableRightStroke = true;
			InputControl.Instance.disableKick = true;
			InputControl.Instance.disableStrife = true;

		}else{
			//destroy it and this object
			poleObj.SetActive(false);
			Destroy(tutorialGrp);
			Destroy(this);
		}

	}

	// Update is called once per frame
	void Update () {
		// States past 4 match no case, so Update idles while the final coroutine plays out.
		switch(tutorialState){
		case 0:
			checkLeftStrokeTutorial();
			break;
		case 1:
			checkRightStrokeTutorial();
			break;
		case 2:
			checkPerfectTutorial();
			break;
		case 3:
			checkKickTutorial();
			break;
		case 4:
			checkStrifeTutorial();
			break;
		}
	}

	public int getTutorialState(){
		return tutorialState;
	}

	void checkLeftStrokeTutorial(){
		if(leftStrokeDone == true){
			// Advancing the state first makes this check fire once, so the coroutine is not
			// restarted on later frames while the flag stays true.
			tutorialState ++;
			strokeHintL.reapeat = false;
			strokeHintL.callTheOther = false;
			strokeHintL.StopAnimation();
			StartCoroutine("leftStrokeTutorialDone");
		}
	}

	IEnumerator leftStrokeTutorialDone(){
		yield return new WaitForSeconds(1f);

		TutorialMessageDisplay.Instance.showNextMessage(4f);

		yield return new WaitForSeconds(4f);
		TutorialMessageDisplay.Instance.showNextMessage(4f);

		yield return new WaitForSeconds(4f);
		TutorialMessageDisplay.Instance.showNextMessage(0f);

		strokeHintR.reapeat = true;
		strokeHintR.callTheOther = false;
		strokeHintR.StartAnimation();

		// Swaps the locks so that only the right stroke works in the next step.
		InputControl.Instance.disableLeftStroke = true;
		InputControl.Instance.disableRightStroke = false;

	}

	void checkRightStrokeTutorial(){
		if(rightStrokeDone == true){
			tutorialState ++;
			strokeHintR.reapeat = false;
			strokeHintR.callTheOther = false;
			strokeHintR.StopAnimation();

			StartCoroutine("rightStrokeTutorialDone");
		}
	}

	IEnumerator rightStrokeTutorialDone(){
		yield return new WaitForSeconds(1f);
		TutorialMessageDisplay.Instance.showNextMessage(0f);
		strokeHintL.reapeat = false;
		// With reapeat off and callTheOther on both hints, the left hint starts and the two
		// alternate until the perfect step stops them.
		strokeHintL.callTheOther = true;
		strokeHintR.callTheOther= true;
		strokeHintL.StartAnimation();

		// Both strokes are now unlocked together for the perfect stroke step.
		InputControl.Instance.disableLeftStroke = false;

	}

	void checkPerfectTutorial(){
		if(perfectStrokeDone == true){
			tutorialState ++;
			strokeHintL.reapeat = false;
			strokeHintL.callTheOther = false;
			strokeHintL.StopAnimation();

			strokeHintR.reapeat = false;
			strokeHintR.callTheOther = false;
			strokeHintR.StopAnimation();

			StartCoroutine("perfectStrokeTutorialDone");
		}
	}

	IEnumerator perfectStrokeTutorialDone(){
		yield return new WaitForSeconds(1f);
		TutorialMessageDisplay.Instance.showNextMessage(0f);

		InputControl.Instance.disableKick = false;

	}

	void checkKickTutorial(){
		if(kickDone == true){
			tutorialState ++;

			StartCoroutine("kickTutorialDone");
		}
	}

	IEnumerator kickTutorialDone(){
		yield return new WaitForSeconds(3f);
		TutorialMessageDisplay.Instance.showNextMessage(4f);

		yield return new WaitForSeconds(4.1f);
		TutorialMessageDisplay.Instance.showNextMessage(3f);

		yield return new WaitForSeconds(3.1f);
		TutorialMessageDisplay.Instance.showNextMessage(0f);


		InputControl.Instance.disableStrife = false;

	}

	void checkStrifeTutorial(){
		if(strifeDone == true){
			tutorialState ++;

			StartCoroutine("strifeTutorialDone");
		}
	}

	IEnumerator strifeTutorialDone(){
		yield return new WaitForSeconds(3f);
		TutorialMessageDisplay.Instance.showNextMessage(4f);

		yield return new WaitForSeconds(4.1f);
		TutorialMessageDisplay.Instance.showNextMessage(4f);

		yield return new WaitForSeconds(4.1f);
		TutorialMessageDisplay.Instance.showNextMessage(3f);

		yield return new WaitForSeconds(3.1f);
		circle01.SetActive(true);
		TutorialMessageDisplay.Instance.showNextMessage(3f);

		yield return new WaitForSeconds(3.1f);
		circle01.SetActive(false);
		TutorialMessageDisplay.Instance.showNextMessage(3f);

		yield return new WaitForSeconds(3.1f);
		// Input is locked again, and InitGame runs as a coroutine on GameStart, so destroying this
		// component below does not stop it.
		InputControl.Instance.disableInput = true;

		PlayerPrefs.SetInt("tutorialDone",1);


		GameStart.Instance.StartCoroutine("InitGame");

		InputControl.Instance.runTutorial = false;


		poleObj.SetActive(false);
		TutorialMessageDisplay.Instance.tutorialBG.SetActive(false);
		Destroy(tutorialGrp);
		Destroy(this);

	}
}
