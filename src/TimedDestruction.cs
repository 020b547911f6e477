/*
 * Destroys its own GameObject time seconds after Start, waiting in scaled game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimedDestruction : MonoBehaviour {
	public float time;

	// Use this for initialization
	void Start () {
		StartCoroutine("tickTock");
	}

	private IEnumerator tickTock(){
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}

}
