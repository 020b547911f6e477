/*
 * Spins the object at rotationSpeed degrees per second on each axis, starting from a random share
 * of ten seconds' worth of that spin.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour {

	public Vector3 rotationSpeed;
	
	void Start () {
		// Example: speed (0, 30, 0) and random 0.5 give an initial turn of 150 degrees.
		gameObject.transform.Rotate(Vector3.Lerp(Vector3.zero, rotationSpeed, Random.value) * 10f);
	}
	
	void Update () {
		gameObject.transform.Rotate(rotationSpeed * Time.deltaTime);
	}
}
