/*
 * Serves as the base for the mode creators. It holds the goal prefab, level time and length, the
 * parent for spawned objects, and the description UI that subclasses show by starting
 * showDescription by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameModeCreator : MonoBehaviour
{
    public GameObject goalObj;
    public float levelTime;
    public float levelLength;
    public Transform parentTrans;
    public GameObject descriptionGrp;
    public Text descriptionText;
    public string modeDescription;

    public float getLevelLength()
    {
        return levelLength;
    }

    public static void ShuffleArray<T>(T[] arr)
    {
        // Performs a Fisher–Yates shuffle in place. The integer Random.Range excludes its upper
        // bound, so j is in [0, i], which keeps every ordering equally likely.
        for (int i = arr.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T temp = arr[i];
            arr[i] = arr[j];
            arr[j] = temp;
        }
    }

    private IEnumerator showDescription()
    {
        descriptionText.text = modeDescription;
        descriptionGrp.SetActive(true);
        // The description stays visible for 3.5 s and is then hidden.
        yield return new WaitForSeconds(3.5f);
        descriptionGrp.SetActive(false);
    }
}
