/*
 * Holds the stage theme as an index into matched material arrays and swaps materials on the listed
 * renderers and decoration meshes. ChangeColor paints the bank renderers with the current theme
 * and then advances the index, so ChangeGroundColor paints with the theme the next ChangeColor
 * will apply. Awake registers the singleton and applies theme 0, which leaves the index at 1.
 */
using UnityEngine;

public class StageThemeChanger : MonoBehaviour {
    public Material[] bankMats;
    public Material[] decoMats;
    public MeshRenderer[] affectedObjects;
    public GameObject[] decoMeshes;

    private int mThemeIdx;

    public static StageThemeChanger Instance { get; protected set; }

    // Use this for initialization
    void Awake () {
        if (Instance != null) {
            Debug.LogError("StageThemeChanger conflict");
        }
        // set up singleton handle
        Instance = this;

        mThemeIdx = 0;
        ChangeColor();
    }
	
    void UpdateThemeIdx() {
        mThemeIdx++;
        // Wraps on bankMats.Length, so decoMats needs at least as many entries; with three bank
        // materials the index runs 0, 1, 2, 0.
        if (mThemeIdx == bankMats.Length) {
            mThemeIdx = 0;
        }
    }

    public int GetThemeIdx() {
        return mThemeIdx;
    }


    public void ChangeGroundColor() {
        for (int i = 0; i < affectedObjects.Length; i++) {
            affectedObjects[i].material = bankMats[mThemeIdx];
        }

        for (int i = 0; i < decoMeshes.Length; i++) {
            if (decoMeshes[i].GetComponent<MeshRenderer>() != null) {
                decoMeshes[i].GetComponent<MeshRenderer>().material = decoMats[mThemeIdx];
            }
            // GetComponentsInChildren includes the object itself, so a renderer on the root is
            // assigned again here.
            MeshRenderer[] childMesh = decoMeshes[i].GetComponentsInChildren<MeshRenderer>();
            for (int j = 0; j < childMesh.Length; j++) {
                childMesh[j].material = decoMats[mThemeIdx];
            }
        }
    }

    public void ChangeColor() {
        for (int i = 0; i < affectedObjects.Length; i++) {
            affectedObjects[i].material = bankMats[mThemeIdx];
        }

        UpdateThemeIdx();
    }

    /// <summary>
    /// Applies theme 0 and leaves the index at 1, matching the state after Awake.
    /// </summary>
    public void ResetTheme() {
        mThemeIdx = 0;
        ChangeColor();
    }
}
