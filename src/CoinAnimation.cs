using UnityEngine;

public class CoinAnimation : MonoBehaviour {

    public float rotateSpeed;
	
	// Update is called once per frame
	void Update () {
        this.gameObject.transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
	}

    public void collectAnimation()
    {
        // Just removes the coin; no animation plays.
        Destroy(this.gameObject);
    }
}
