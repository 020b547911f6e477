using UnityEngine;

/// <summary>
/// Empty component, kept as an attachable type only.
/// </summary>
public class CharDressControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
