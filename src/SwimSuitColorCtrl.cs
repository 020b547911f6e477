/*
 * On start, gives the SkinnedMeshRenderer of the scene object named swimSuitObjName the targetMat
 * material.
 */
using UnityEngine;

public class SwimSuitColorCtrl : MonoBehaviour {
	public Material targetMat;
	public string swimSuitObjName;

	// Use this for initialization
	void Start () {
		GameObject attachedObj = GameObject.Find(swimSuitObjName);
		attachedObj.GetComponent<SkinnedMeshRenderer>().material = targetMat;
	}
	
}
