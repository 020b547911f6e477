using UnityEngine;

public class BankPlaneControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.gameObject.transform.localScale = new Vector3(25,50,Random.Range(20,35));
    }

    // Update is called once per frame
    void Update()
    {
        // Moves back 60 ahead once past z -6 and picks a new random depth between 20 and 35 so
        // repeats look different.
        if (this.gameObject.transform.position.z<-6) { this.gameObject.transform.position += Vector3.forward * 60; this.gameObject.transform.localScale = new Vector3(25, 50, Random.Range(20, 35));}; 
    }
}
