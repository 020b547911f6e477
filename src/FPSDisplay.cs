/*
 * Smooths frame time with an exponential moving average, in which each new frame moves it 10%
 * toward the latest delta. It draws milliseconds and fps in the top-left corner.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    private float deltaTime;

    private void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    private void OnGUI()
    {
        int width = Screen.width;
        int height = Screen.height;
        GUIStyle style = new GUIStyle();
        // Integer math sets the label and font height to 2% of the screen; for example, a height
        // of 1080 gives 21 pixels.
        Rect rect = new Rect(0f, 0f, width, height * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = height * 2 / 100;
        style.normal.textColor = new Color(0f, 0f, 0.5f, 1f);
        float msec = deltaTime * 1000f;
        float fps = 1f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
