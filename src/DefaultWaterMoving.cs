/*
 * On each physics step, pushes this object's Rigidbody toward -z with strength forceZ.
 */
using UnityEngine;

public class DefaultWaterMoving : MonoBehaviour
{
    public float forceZ;

    private void FixedUpdate()
    {
        gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * forceZ);
    }
}
