/*
 * Points this object's follow camera at the car saved under carIndex, if one was saved.
 */
using UnityEngine;

public class setTargetCar : MonoBehaviour {
	
	public GameObject[] cars;
	
	void Start() {
		
		if(PlayerPrefs.HasKey("carIndex")) {
			
			gameObject.GetComponent< followTargetCar >().target = cars[PlayerPrefs.GetInt("carIndex")].transform;
		}
	}
	
	void Update() {
		
	}
}
