/*
 * On each physics step, pushes the Rigidbody with -35 along z. Once per accumulated second, it
 * logs the z distance moved since the last log, the current z and the elapsed time. origZ starts
 * at 0, so the first distance is measured from z 0.
 */
using UnityEngine;

public class forceTest : MonoBehaviour
{
    private float mTimer;
    private float origZ;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void FixedUpdate()
    {
        gameObject.GetComponent<Rigidbody>().AddForce(0f, 0f, -35f);
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this sums physics time.
        mTimer += Time.deltaTime;
        if (mTimer >= 1f)
        {
            Debug.Log(gameObject.transform.position.z - origZ);
            Debug.Log(gameObject.transform.position.z);
            Debug.Log(mTimer);
            origZ = gameObject.transform.position.z;
            mTimer = 0f;
        }
    }
}
