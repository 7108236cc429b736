using UnityEngine;

public class cameraControl : MonoBehaviour {

	/// <summary>
	/// Start enables nothing, so the scene setup decides which camera shows until the first switch.
	/// </summary>
	public int camNumber = 0;
	public GameObject[] cameras;
	public string[] type;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// FOR TEST - Camera change
		if (Input.GetKeyDown(KeyCode.C)) ChangeCamera();

	}

	public void ChangeCamera() {	
		// Wraps to 0 after the last camera. Afterwards exactly one camera is enabled.
		if (camNumber >= cameras.Length - 1) camNumber = 0; else camNumber++;
	
		for (int i=0; i<cameras.Length; i++) {
			if (i != camNumber) {
				cameras[i].camera.enabled = false;
			} else {
				cameras[i].camera.enabled = true;
			}
		}
	}
	

}
