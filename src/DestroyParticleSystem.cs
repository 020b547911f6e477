/*
 * Destroys its own GameObject deadTime seconds after it starts.
 */
using UnityEngine;

public class DestroyParticleSystem : MonoBehaviour
{
    public float deadTime;

    private void Start()
    {
        Destroy(gameObject, deadTime);
    }
}
