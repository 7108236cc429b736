using UnityEngine;

public class destroySkidmark : MonoBehaviour {

	float startTime;
	public float lifeTime = 1f;
	// Use this for initialization

	void Start () {
		startTime = Time.time;

	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Removes the object once lifeTime seconds have passed, checked on physics steps.
		if(Time.time > startTime + lifeTime) {
		Destroy(gameObject);
		}
	
	}
}
