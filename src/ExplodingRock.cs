/*
 * Spawns the explosion effect at the rock's position; the caller destroys the rock itself.
 */
using UnityEngine;

public class ExplodingRock : MonoBehaviour
{
    public GameObject explodingFX;

    public void explode()
    {
        Instantiate(explodingFX, transform.position, Quaternion.identity);
    }
}
