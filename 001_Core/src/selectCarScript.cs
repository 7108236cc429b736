using UnityEngine;

public class selectCarScript : MonoBehaviour {
	public GameObject[] cars;
	public Camera camera;
	public int carIndex = 0;
	
	void Start() {
		
		if(PlayerPrefs.HasKey("carIndex")) {
			// Runs only when a car was saved. The target is the saved car.
			carIndex = PlayerPrefs.GetInt("carIndex");
			camera.gameObject.GetComponent< followTargetCar >().target = cars[carIndex].transform;
		}
	}
	
	void Update() {
		
	}
}
