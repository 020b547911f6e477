/*
 * Sets the camera's orthographic size to size times defaultRatio over the actual width-to-height
 * ratio, enlarging it on narrower screens.
 */
using UnityEngine;

public class ScreenAspectCorrector : MonoBehaviour {
    public float size;
    public float defaultRatio;

    // Use this for initialization
    void Start() {
        float ratio = (float)Screen.width / Screen.height;

        Camera.main.orthographicSize = size * (defaultRatio / ratio);
    }    
}
