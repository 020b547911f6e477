/*
 * Finds the GameMode04Creator on the object named "ObjectCreator" and passes stop requests on to
 * its stopShooting.
 */
using UnityEngine;

public class GM04Stopper : MonoBehaviour {

	public GameMode04Creator gm04Script;

	// Use this for initialization
	void Start () {
		gm04Script = GameObject.Find ("ObjectCreator").GetComponent<GameMode04Creator> ();
	}

	public void stopGM04(){
		gm04Script.stopShooting ();
	}
}
