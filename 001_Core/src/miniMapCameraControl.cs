/*
 * Shows or hides a square map camera with the M key, and pauses time while the map is shown.
 */
using UnityEngine;

public class miniMapCameraControl : MonoBehaviour {
	
	private bool isMapDisplay = false;
	public float screenWidth, screenHeight;

	// Use this for initialization
	void Start () {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		camera.pixelRect = new Rect(screenWidth/2-screenHeight/2, 10, screenHeight-20, screenHeight-20);
		
	}
	
	// Update is called once per frame
	void Update () {
		miniMapDisplay();
	}
	
	private void miniMapDisplay() {
		if (Input.GetKeyDown(KeyCode.M)) {
			if (!isMapDisplay) {

				isMapDisplay = true;
				camera.enabled = true;
				// A time scale of 0 freezes physics and timed motion; Update still runs, so M can
				// close the map.
				Time.timeScale = 0;
			} else {

				isMapDisplay = false;
				camera.enabled = false;
				Time.timeScale = 1;
			}
		}
	}
	
}
