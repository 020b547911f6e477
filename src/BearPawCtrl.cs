using UnityEngine;

public class BearPawCtrl : MonoBehaviour {

    //+Variables
    public float swipeSpeed;
    //-Variables

    // Update is called once per frame
    void Update () {
        // Slides toward negative z at swipeSpeed units per second.
        transform.Translate(0, 0, 1 * swipeSpeed * Time.deltaTime * -1);
    }
}
