using UnityEngine;

public class BearPawFollow : MonoBehaviour {

    float speed;
    Rigidbody movingGrpRigidBody;

	// Use this for initialization
	void Start () {
        // Needs an object named MovingObjs_grp that has a Rigidbody, or this throws on start.
        movingGrpRigidBody = GameObject.Find("MovingObjs_grp").GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update () {

        // Follows the group's backward speed but never goes above 6 units per second.
        speed = Mathf.Min(movingGrpRigidBody.velocity.z * -1, 6.0f);

        Debug.Log(speed);

		transform.Translate(speed * Time.deltaTime, 0, 0);
    }
}
