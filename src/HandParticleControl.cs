/*
 * Gives each hand a short particle burst on request. The emission rate is raised to 300 per second
 * for 0.1s, about 30 particles, and then set back to 0. Calls within 0.1s overlap, and the earlier
 * coroutine sets the rate back to 0 when its wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandParticleControl : MonoBehaviour {

	public ParticleSystem LeftHandParticle;
	public ParticleSystem RightHandParticle;


	public static HandParticleControl Instance { get; protected set;}

	// Use this for initialization
	void Start () {
		if (Instance != null) {
			Debug.LogError ("HandParticleControl conflict");
		}

		Instance = this;
	}

	public void leftHandSpray(){
		StartCoroutine("SprayLeftHand");
	}

	public void rightHandSpray(){
		StartCoroutine("SprayRightHand");
	}

	// Coroutines
	IEnumerator SprayRightHand(){
		var em = RightHandParticle.emission;
		em.rateOverTime=300f;
		yield return new WaitForSeconds (0.1f);
		em.rateOverTime=0;
	}

	IEnumerator SprayLeftHand(){
		var em = LeftHandParticle.emission;
		em.rateOverTime=300f;
		yield return new WaitForSeconds (0.1f);
		em.rateOverTime=0;
	}
}
