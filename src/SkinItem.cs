/*
 * Asset describing one skin: its prefab, in-game and menu placement, name key and icon.
 */
using UnityEngine;

[CreateAssetMenu]
public class SkinItem : ScriptableObject
{
    public GameObject skinPrefab;
    public Vector3 inGamePos;
    public float inGameScale;
    public Vector3 mainMenuPos;
    public string nameKey;
    public GameObject skinIconPrefab;
}
