/*
 * Loops four background groups: each frame, a group behind its threshold jumps forward by twice
 * that distance along its own z, so the two groups per side leapfrog.
 */
using UnityEngine;

public class BackgroundObjectCreator : MonoBehaviour {

    //+Variables
    public GameObject[] bgLRocks;
    public GameObject[] bgRRocks;
    public GameObject bgLGrp;
    public GameObject bgRGrp;
    public Material[] MatGrp;

    public GameObject bgLGrp02;
    public GameObject bgRGrp02;

    //-Variables
    float mRockRadius;

    // Update is called once per frame
    void Update () {
		if(bgLGrp.transform.position.z < -65)
        {
            bgLGrp.transform.Translate(0, 0, 130);
        }

        if(bgLGrp02.transform.position.z < -65)
        {
            bgLGrp02.transform.Translate(0, 0, 130);
        }

        // Right groups use -68 and 136, so z -69 becomes 67 when unrotated; left groups use -65
        // and 130.
        if (bgRGrp.transform.position.z < -68)
        {
            bgRGrp.transform.Translate(0, 0, 136);
        }

        if (bgRGrp02.transform.position.z < -68)
        {
            bgRGrp02.transform.Translate(0, 0, 136);
        }
    }
}
