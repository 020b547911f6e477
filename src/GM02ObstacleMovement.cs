/*
 * Moves an obstacle vertically on a timed loop of four states: 0 waits up, 1 moves down, 2 waits
 * low, and 3 moves up. After timeOffset, a coroutine advances the state after each phase's wait.
 * Update does the translating, but only in states 1 and 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GM02ObstacleMovement : MonoBehaviour {

	public float lowTime;
	public float upTime;
	public float movingTime;
	public float timeOffset;
	public float speed;
	public int state;


	// Use this for initialization
	void Start () {
		StartCoroutine ("delayStart");
	}
	
	// Update is called once per frame
	void Update () {
		// The distance covered in one moving phase is about speed × movingTime, for example 2 ×
		// 1.5 = 3 units. The down and up phases therefore cancel out.
		if (state == 1) {
			transform.Translate (0, speed * Time.deltaTime * -1, 0);
		}

		if (state == 3) {
			transform.Translate (0, speed * Time.deltaTime, 0);
		}
	}

	IEnumerator delayStart(){
		yield return new WaitForSeconds (timeOffset);
		StartCoroutine ("movementRoutine");
	}

	/// <summary>
	/// Each run waits out one phase, sets the next state, then starts a fresh copy of itself by
	/// name. The cycle keeps going until stopMoving calls StopAllCoroutines.
	/// </summary>
	IEnumerator movementRoutine(){
		switch (state) {
		case 0:
			yield return new WaitForSeconds (upTime);
			state = 1;
			break;

		case 1:
			yield return new WaitForSeconds (movingTime);
			state = 2;
			break;


		case 2:
			yield return new WaitForSeconds (lowTime);
			state = 3;
			break;

		case 3:
			yield return new WaitForSeconds (movingTime);
			state = 0;
			break;
		}

		StartCoroutine ("movementRoutine");

	}

	public void stopMoving(){
		StopAllCoroutines ();
	}

}
