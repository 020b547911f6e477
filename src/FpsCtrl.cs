/*
 * Turns off vsync and caps the frame rate at 30 fps.
 */
using UnityEngine;

public class FpsCtrl : MonoBehaviour
{
    private void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
    }
}
