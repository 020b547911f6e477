/*
 * Starts the shine animation at a random point so that copies don't pulse in step.
 */
using UnityEngine;

public class ShineFXRandomizer : MonoBehaviour {	
	void Start () {
        gameObject.GetComponent<Animator>().Play("food_shine_fx", 0, Random.value);
	}
}
