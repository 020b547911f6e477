/*
 * Runs a music player that persists across scenes. If an object named musicName already exists, it
 * destroys the object named originMusicName; otherwise it takes the name musicName itself. The
 * static AudioBegin flag lets only the first instance to start while the flag is false play (when
 * PlayOnAwake is set) and survive scene loads, until readyForDestroy clears the flag.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour
{
    public bool PlayOnAwake;
    public string musicName;
    public string originMusicName;

    private static bool AudioBegin = false;

    private void Start()
    {
        GameObject existing = GameObject.Find(musicName);
        if (existing != null)
        {
            GameObject origin = GameObject.Find(originMusicName);
            if (origin != null)
            {
                Destroy(origin);
            }
        }
        else
        {
            gameObject.name = musicName;
        }

        if (!AudioBegin)
        {
            if (PlayOnAwake)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            DontDestroyOnLoad(gameObject);
            AudioBegin = true;
        }
    }

    public void readyForDestroy()
    {
        AudioBegin = false;
    }
}
