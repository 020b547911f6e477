using UnityEngine;

/// <summary>
/// Holds rockRadius as data for other scripts to read.
/// </summary>
public class BgRockPrefix : MonoBehaviour {

    //+Variables
    public float rockRadius;
    //-Variables

    // Use this for initialization
    void Start () {
		
	}
	
}
