/*
 * Each frame, destroys its object once it passes z -5 or falls below y -3.
 */
using UnityEngine;

public class ObjectDestruction : MonoBehaviour {

	
	void Update () {
		if(this.gameObject.transform.position.z < -5f || this.gameObject.transform.position.y < -3f) {
			Destroy(this.gameObject);
		}
	}
}
