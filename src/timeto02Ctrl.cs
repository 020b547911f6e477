/*
 * Holds a time value and, when addNextLevelTime is called, passes it to EnergyBarControl's
 * fillEnergy.
 */
using UnityEngine;

public class timeto02Ctrl : MonoBehaviour {
	public float levelLength;
	public float nextLevelTime;

	// Use this for initialization
	void Start () {
		
	}
	
	public void setNextLevelTime(float time){
		nextLevelTime = time;
	}

	public void addNextLevelTime(){
		EnergyBarControl.Instance.fillEnergy(nextLevelTime);
	}
}
