/*
 * Runs the map chooser. Start sizes a full-screen background, the headers, four scene tiles and a
 * back button from the screen size, and Update handles taps. A tap that begins on tiles one to
 * three stores locationIndex 0, 1 or 2 and loads the loading scene; a tap on the fourth tile does
 * nothing, and the back button loads the garage.
 */
using UnityEngine;

public class choseMapScript : MonoBehaviour {

	public GUITexture footerUp;
	public GUITexture footerBottom;
	public GUITexture scene1;
	public GUITexture scene2;
	public GUITexture scene3;
	public GUITexture scene4;
	public GUITexture buttonBack;
	public GUITexture mainTexture;
	public Vector2 touchCoord;
	public bool isTouched = false;


	void Start () {
		
		Vector3 newPos = mainTexture.transform.position;
		newPos.z = -1f;
		mainTexture.transform.position = newPos;
		
		// The background covers the whole screen: offset by minus half the width and height from
		// the texture's centre, and sized to the full width and height.
		mainTexture.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
			
			
		footerUp.pixelInset = new Rect(Screen.width/2-Screen.width*0.7f, Screen.height/2-Screen.width*0.7f*0.268f, Screen.width*0.7f, Screen.width*0.7f*0.268f);
		footerBottom.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.width*0.19f);
		// Each tile is a square one sixth of the screen width; two sit above the centre line and
		// two below it, one on each side.
		scene1.pixelInset = new Rect(-Screen.width/4, Screen.height/24, Screen.width/6, Screen.width/6);		
		scene2.pixelInset =new Rect(Screen.width/4 - Screen.height/6, Screen.height/24, Screen.width/6, Screen.width/6);
		scene3.pixelInset = new Rect(-Screen.width/4, -Screen.width/6, Screen.width/6, Screen.width/6);		
		scene4.pixelInset = new Rect(Screen.width/4 - Screen.height/6, -Screen.width/6, Screen.width/6, Screen.width/6);
		
		Vector3 buttonPos = buttonBack.transform.position;
		buttonPos.z = 1;
		buttonBack.transform.position = buttonPos;
		// The back button is a fixed 128-pixel square placed 22 pixels in from the lower-left
		// corner; it does not scale with the screen.
		buttonBack.pixelInset = new Rect(-Screen.width/2+22,-Screen.height/2+22, 128,128);
		
	}
	
	// Update is called once per frame
	void Update () {
		for (int i =0; i < Input.touchCount; ++i) {
			Touch touch = Input.touches[i];
			
			if (touch.phase == TouchPhase.Began) {
				if(scene1.HitTest(touch.position)==true){
					PlayerPrefs.SetInt("locationIndex",0);
					Application.LoadLevel("loading");
				}
			}
			
			
			if (touch.phase == TouchPhase.Began) {
				if(scene2.HitTest(touch.position)==true){
					PlayerPrefs.SetInt("locationIndex",1);
					Application.LoadLevel("loading");
				}
			}
			
			if (touch.phase == TouchPhase.Began) {
				if(scene3.HitTest(touch.position)==true){
					PlayerPrefs.SetInt("locationIndex",2);
					Application.LoadLevel("loading");
				}
			}
			
			if (touch.phase == TouchPhase.Began) {
				if(scene4.HitTest(touch.position)==true){
				}
			}
			//back
			if (touch.phase == TouchPhase.Began) {
				if(buttonBack.HitTest(touch.position)==true) Application.LoadLevel("garage");
			}
		}
	}
}
