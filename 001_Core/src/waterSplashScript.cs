/*
 * Tracks how far this object moves each physics step and uses that distance to size a splash
 * emitter and play a sound on entering waterTile triggers. Water and mud tiles also set the car's
 * rigidbody drag while inside and reset it to zero on exit. deltaPos, written in FixedUpdate, is
 * the state the trigger handlers read.
 */
using UnityEngine;

public class waterSplashScript : MonoBehaviour {
	public GameObject SplashPrefab;
	public GameObject car;
	
	public Vector3 oldPos;
	public float deltaPos;
	private Vector3 currPos;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		currPos = transform.position;
		SplashPrefab.transform.rotation = Quaternion.Euler(0f,0f,0f);
		// Euclidean distance moved since the last step; moving 0.1 units gives deltaPos 0.1, above
		// the 0.02 splash threshold.
		deltaPos = Mathf.Sqrt((currPos.x-oldPos.x)*(currPos.x-oldPos.x)+(currPos.y-oldPos.y)*(currPos.y-oldPos.y)+(currPos.z-oldPos.z)*(currPos.z-oldPos.z));
		oldPos = currPos;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.name=="waterTile" && deltaPos>0.02f) {
			audio.Play();
			SplashPrefab.particleEmitter.maxSize = 1.0f;
			SplashPrefab.particleEmitter.minSize = 0.5f;
			// Splash size grows with the square of speed: deltaPos 0.1 gives 0.1·0.1·50 = 0.5.
			SplashPrefab.particleEmitter.maxSize = Mathf.Abs(deltaPos*deltaPos*50f);		}
		}
	void OnTriggerStay(Collider other){
		if(other.name=="waterTile") {
			SplashPrefab.particleEmitter.maxSize = Mathf.Abs(deltaPos*deltaPos*50f);
			car.rigidbody.drag = 0.2f;
		}
		if(other.name=="mudTile") {
			car.rigidbody.drag = 0.5f;
		}
	}
	void OnTriggerExit(Collider other){
		if(other.name=="waterTile") {
			// Zero sizes make emitted particles invisible after leaving water.
			SplashPrefab.particleEmitter.minSize = 0f;
			SplashPrefab.particleEmitter.maxSize = 0f;
			car.rigidbody.drag = 0f;
		}
		if(other.name=="mudTile") {
			car.rigidbody.drag = 0f;
		}
	}
}
