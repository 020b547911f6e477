/*
 * At start, gives the renderer one of materials[0..2] at random, as its shared material.
 */
using UnityEngine;

public class FlowerColorChanger : MonoBehaviour
{
    public Material[] materials;

    private void Start()
    {
        gameObject.GetComponent<Renderer>().sharedMaterial = materials[Random.Range(0, 3)];
    }
}
