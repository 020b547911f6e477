/*
 * On scene start, finds an object by musicName and destroys it. It first calls readyForDestroy on
 * any MenuMusic or GameMusic component on that object. For GameMusic, this clears the static flag
 * so that a later player instance can start and persist.
 */
using UnityEngine;

public class DestroyWrongMusic : MonoBehaviour
{
    public string musicName;

    private void Start()
    {
        GameObject music = GameObject.Find(musicName);
        if (music != null)
        {
            if (music.GetComponent<MenuMusic>() != null)
            {
                music.GetComponent<MenuMusic>().readyForDestroy();
            }
            if (music.GetComponent<GameMusic>() != null)
            {
                music.GetComponent<GameMusic>().readyForDestroy();
            }
            Destroy(music);
        }
    }
}
