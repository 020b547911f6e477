/*
 * Tilts this object a further 20 degrees about its local x axis on each call.
 */
using UnityEngine;

public class TreeRotation : MonoBehaviour {

	public void RotateThisTree(){
		gameObject.transform.Rotate(20,0,0);
	}
}
