using UnityEngine;

public class GM04ObstacleMovement : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {
		// Moves forward along local z at speed units per second, independent of frame rate.
		transform.Translate (0, 0, speed * Time.deltaTime);
	}
}
