/*
 * Each frame, destroys its object once its world z drops below zPos.
 */
using UnityEngine;

public class ObjectDestruction02 : MonoBehaviour {

	public float zPos;
	
	void Update () {
		if(gameObject.transform.position.z < zPos) {
			Destroy(gameObject);
		}
	}
}
