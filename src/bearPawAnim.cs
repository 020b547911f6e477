/*
 * After delayedTime seconds, moves the object down its local y by speed per second and spins its
 * first child about x by angularSpeed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bearPawAnim : MonoBehaviour {

    //+Variables
    public float speed;
    public float angularSpeed;
    public float delayedTime;
    //-Variables

    Transform mBearPawTrans;
    /// <summary>
    /// Stays false until delayStart finishes, so Update does nothing during the delay.
    /// </summary>
    bool go = false;

    // Use this for initialization
    void Start () {
        mBearPawTrans = transform.GetChild(0).transform;
        StartCoroutine("delayStart");
    }

    // Update is called once per frame
    void Update () {
        if (go)
        {
            transform.Translate(0, speed * -1 * Time.deltaTime, 0);
            mBearPawTrans.Rotate(angularSpeed * Time.deltaTime, 0, 0);
        }
    }

    IEnumerator delayStart()
    {
        yield return new WaitForSeconds(delayedTime);
        go = true;
    }
}
