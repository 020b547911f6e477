/*
 * Rocks the object up to ten degrees either way on x along a sine of time, while turning it
 * 20·speedMulti degrees per second about y.
 */
using UnityEngine;

public class BuoyRotation : MonoBehaviour {

    public float speedMulti = 1;

	// Update is called once per frame
	void Update () {
        this.gameObject.transform.rotation = Quaternion.Euler(Mathf.Sin(Time.time * 3 * speedMulti) * 10, this.gameObject.transform.rotation.eulerAngles.y, this.gameObject.transform.rotation.eulerAngles.z);
        this.gameObject.transform.Rotate(0, 20 * Time.deltaTime * speedMulti, 0);
    }
}
