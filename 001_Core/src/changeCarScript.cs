/*
 * Runs the car picker. Start loads the saved money, raises the stored unlock string by money
 * thresholds, lays out the GUI textures from the screen size and shows only the car at carIndex.
 * Every frame, ChangeCar moves carIndex from arrow keys or button taps with wrap-around, shows
 * that car again, and sets isLocked and the price text from lockedCars; each fixed step spins the
 * shown car. Next saves carIndex and loads the track chooser only for an unlocked car, and Prev
 * returns to the main menu.
 */
using UnityEngine;


public class changeCarScript : MonoBehaviour {
	
	public bool isLocked = true;
	public GameObject[] cars;
	public GUITexture buttonLeft;
	public GUITexture buttonRight;
	public GUITexture buttonPrev;
	public GUITexture buttonNext;
	public GUITexture footerUp;
	public GUITexture footerBottom;
	public GUITexture money;
	public Vector2 touchCoord;
	public int carIndex = 0;
	public bool isTouched = false;
	
	public GameObject lockedText;
	/// <summary>
	/// Holds one character per car, '1' for unlocked and '0' for locked, indexed by carIndex; it
	/// must be at least as long as cars.
	/// </summary>
	public string lockedCars;
	
	public int playerMoney;
	public GUIText playerMoneyGUIText;
	public GameObject neededMoneyText;
	
	
	
	void Start() {
		
		if(PlayerPrefs.HasKey("playerMoney")) {
			playerMoney = PlayerPrefs.GetInt("playerMoney");
		}else{
			PlayerPrefs.SetInt("playerMoney",0);
		}
		
		// The thresholds run in rising order, so the highest one passed wins: 4000 money ends as
		// "111100". At 1000 or less, the stored string is left as it is.
		if(playerMoney>1000) {
			PlayerPrefs.SetString("lockedCars","110000");
		}
		
		if(playerMoney>2000) {
			PlayerPrefs.SetString("lockedCars","111000");
		}
		
		if(playerMoney>3500) {
			PlayerPrefs.SetString("lockedCars","111100");
		}
		if(playerMoney>5000) {
			PlayerPrefs.SetString("lockedCars","111110");
		}
		if(playerMoney>8000) {
			PlayerPrefs.SetString("lockedCars","111111");
		}
		
		if(!PlayerPrefs.HasKey("lockedCars")) PlayerPrefs.SetString("lockedCars","100000");
		if(PlayerPrefs.HasKey("lockedCars")){
			// This stored value is replaced by the default, which opens only the first car.
			if(PlayerPrefs.GetString("lockedCars")=="010000") {
				PlayerPrefs.SetString("lockedCars","100000");
			}
			lockedCars = PlayerPrefs.GetString("lockedCars");	
		}
		
		
		Vector3 buttonPos = footerBottom.transform.position;
		buttonPos.z = -1f;
		footerBottom.transform.position = buttonPos;
		
		
		// Offsets are relative to each texture's position; footerUp is 70% of the screen width
		// wide with a 0.268 height ratio, e.g. 700 by about 188 on a 1000-pixel-wide screen.
		footerUp.pixelInset = new Rect(Screen.width/2-Screen.width*0.7f, Screen.height/2-Screen.width*0.7f*0.268f, Screen.width*0.7f, Screen.width*0.7f*0.268f);
		footerBottom.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.width*0.19f);
		money.pixelInset = new Rect(Screen.width/6.5f, -Screen.height/2.65f, Screen.width/4, Screen.width/20);


		
		buttonLeft.pixelInset = new Rect(-Screen.width/2.02f, -Screen.height/20, Screen.width/8, Screen.width/8);
		buttonRight.pixelInset = new Rect(Screen.width/2.02f-Screen.width/8, -Screen.height/20, Screen.width/8, Screen.width/8);
		
		buttonPrev.pixelInset = new Rect (-Screen.width/2.02f, -Screen.height/2.02f, Screen.width/5, Screen.height/4);
		buttonNext.pixelInset = new Rect (Screen.width/2.02f-Screen.width/5, -Screen.height/2.02f, Screen.width/5, Screen.height/4);
		
		
		for(int i=0; i<cars.Length; i++) {
			cars[i].SetActive(false);
		}
		cars[carIndex].SetActive(true);
		
		
		
		
		// buttonPos still holds footerBottom's x and y, so the money text sits at the same spot
		// but at a different depth.
		buttonPos.z = 5;
		playerMoneyGUIText.transform.position = buttonPos;
		playerMoneyGUIText.pixelOffset = new Vector2(Screen.width/4.5f,-Screen.height/2.6f);
		playerMoneyGUIText.fontSize = Screen.height/12;

		playerMoneyGUIText.text = playerMoney.ToString();

		
	}
	
	void Update() {

		ChangeCar();
		
	}
	
	void FixedUpdate() {
		RotateCar();
	}
	
	
	
	public void RotateCar() {
		
		// Turns one degree per physics step, so the spin speed follows the fixed timestep: 50
		// degrees per second at 0.02 s.
		cars[carIndex].transform.Rotate(0,1,0);
	}
	
	public void ChangeCar() {
		// DEBUG - keys
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			// Right from the last car wraps to index 0, and left from index 0 wraps to the last
			// car.
			if (carIndex < (cars.Length -1)) {
				carIndex += 1;
			} else carIndex = 0;
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow)) {
			if (carIndex > 0) {
				carIndex -= 1;
			} else carIndex = cars.Length-1;
		}
	
		// Hand
		for (int i =0; i < Input.touchCount; ++i) {
			Touch touch = Input.touches[i];
			
			// Left
			if (touch.phase == TouchPhase.Began) {
				if(buttonLeft.HitTest(touch.position)==true) {
					if (carIndex > 0) {
						carIndex -= 1;
					} else carIndex = cars.Length-1; // Last standing car
				}
			}
			// Right
			if (touch.phase == TouchPhase.Began) {
				if(buttonRight.HitTest(touch.position)==true) {
					if (carIndex < (cars.Length -1)) {
						carIndex += 1;
					} else carIndex = 0;
				}
			}
			//Prev
			if (touch.phase == TouchPhase.Began) {
				if(buttonPrev.HitTest(touch.position)==true) Prev();
			}
			//Next
			if (touch.phase == TouchPhase.Began) {
				if(buttonNext.HitTest(touch.position)==true) Next();
			}

			if(Input.GetKeyDown(KeyCode.N)==true) {
				Next();
			}

		}
		
		// Every frame all cars are hidden and the current one is shown again, so only carIndex is
		// ever visible.
		for(int i=0; i<cars.Length; i++) {
			cars[i].SetActive(false);
		}
		
		cars[carIndex].SetActive(true);
		
		
		char[] lockedArray = lockedCars.ToCharArray();
		// Index 0 has no price text, so if it were locked, the previous text would stay.
		if(lockedArray[carIndex]=='0') {
			lockedText.SetActive(true);
			isLocked = true;
			
			if(carIndex == 1) {
				neededMoneyText.GetComponent<TextMesh>().text = "Price: 1000$";
				
			}
			
			if(carIndex == 2) {
				neededMoneyText.GetComponent<TextMesh>().text = "Price: 2000$";
				
			}
			
			if(carIndex == 3) {
				neededMoneyText.GetComponent<TextMesh>().text = "Price: 3500$";
			}
			
			if(carIndex == 4) {
				neededMoneyText.GetComponent<TextMesh>().text = "Price: 5000$";
			}
			
			if(carIndex == 5) {
				neededMoneyText.GetComponent<TextMesh>().text = "Price: 8000$";
			}
			
			
		}else{
			lockedText.SetActive(false);
			isLocked = false;
			
			neededMoneyText.GetComponent<TextMesh>().text = string.Empty;
		}
	}
	
	
	public void Next() {
		
		// Next runs inside ChangeCar's touch loop before this frame's lock check, so isLocked here
		// comes from the previous call.
		if(isLocked==false) {
			PlayerPrefs.SetInt("carIndex",carIndex);
			Application.LoadLevelAsync("choseTrack");
		}
		
	}
	public void Prev() {
		Application.LoadLevel("mainMenu");
	}
}
