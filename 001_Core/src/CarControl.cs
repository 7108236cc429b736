/*
 * Drives one car, either the player's or a bot, through Unity wheel colliders. Start decides
 * whether this instance is the player from the stored "carIndex" preference, lays out the touch
 * controls and health bar, and sets up the centre of mass and the friction curves. Each frame,
 * Update handles pausing, reads input into inputTorque and inputSteer, and checks hit points. Each
 * physics step runs the bot steering first, then ShiftGears turns wheel rpm into engineRPM and
 * engineTorque, CalculateStiffness turns that into carSpeedKPH, the steer limit and the friction
 * curves, and SetValuesToColliders pushes steering, torque and brakes to the wheels. Collisions
 * lower hitPoints, and a car below zero gets zero input and full brakes.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {

	//GUITextures
	public GUITexture buttonUp;
	/// <summary>
	/// Fill part of the health bar; OnCollisionEnter sets its width from hitPoints.
	/// </summary>
	public GUITexture healthBarColor = new GUITexture();
	public GUITexture buttonDown;
	public GUITexture buttonLeft;
	public GUITexture buttonRight;

	public GUITexture healthBar;
	public GUITexture buttonPause;


	public GUITexture pausedMenu;

	public GUITexture pauseExitButton;
	public GUITexture pausePlayButton;

	//Wheel Colliders

	public int carIndex = 0;
	/// <summary>
	/// Set in Start: true when the stored carIndex equals this car's carIndex, or, with no stored
	/// key, when carIndex is 0.
	/// </summary>
	public bool human;
	public GameObject playerPlace;
	public GameObject sparks;

	/// <summary>
	/// Drive wheels receive motor torque, and their averaged rpm gives engineRPM in ShiftGears.
	/// </summary>
	public WheelCollider[] wColDrive = new WheelCollider[2];
	/// <summary>
	/// Steer wheels receive steer * inputSteer as their steer angle.
	/// </summary>
	public WheelCollider[] wColSteer = new WheelCollider[2];
	/// <summary>
	/// Every wheel in this array is braked by the brake logic in SetValuesToColliders.
	/// </summary>
	public WheelCollider[] wColAll = new WheelCollider[4];


	//Variables

	public float sqrVelx;
	public float sqrvelz;

	//Engine

	public float maxEngineTorque = 500f;
	public float minEngineTorque = 250f;
	/// <summary>
	/// Above maxEngineRPM ShiftGears shifts up, and below minEngineRPM it shifts down.
	/// </summary>
	public float maxEngineRPM = 5000f;
	public float minEngineRPM = 2850f;
	/// <summary>
	/// Lower end of the torque curve and the rpm below which the engine pitch is held at 0.3.
	/// </summary>
	public float xxEngineRPM = 700f;

	//Steering

	public float maxSteer = 40f;
	public float minSteer = 10f;

	//Braking

	public float maxBrake = 5000f;
	public float minBrake = 50f;

	//GearBox

	public float[] gearRatio;
	/// <summary>
	/// Index into gearRatio, so gearRatio needs at least one entry.
	/// </summary>
	public int currentGear = 0;
	public float engineTorque = 500f;
	public float startRPM = 700;
	public float engineRPM = 0f;
	private float carSpeedKPH;

	//Controls

	public float steer = 25f;
	/// <summary>
	/// Ranges from -1 to 1, whether it comes from the axis, a touch zone or the AI.
	/// </summary>
	public float inputSteer = 0f;
	public float inputTorque = 0f;
	public Vector2 Acc;

	//COM & PoV
	public Transform COM;
	public Transform PoV;

	//WayPoints
	public GameObject[] target;
	private int currentWaypoint;
	/// <summary>
	/// Static, so every CarControl instance shares it and reads whichever car wrote it last.
	/// </summary>
	public static Vector3 RelativeWaypointPosition;
	/// <summary>
	/// True runs derbyBotsAI each physics step; false runs NavigateTowardsWaypoint.
	/// </summary>
	public bool randomTargets = true;
	
	//Other
	private float averageWheelRPM;
	private int wheelDriveCount;
	private WheelFrictionCurve wfcF;
	private WheelFrictionCurve wfcS;

	//Friction Curve
	public float frictionForwardExtremumValue = 300f;
	public float frictionForwardMinValue = 100f;
	public float frictionSidewaysExtremumValue = 300f;
	public float frictionSidewaysMinValue = 100f;

	public float testSQRVel;


	//Brake Lights
	
	private bool isBrakeRelease = false;

	//DeltaRPM & ShiftDelay
	public float deltaRPM = 0.005f;
	private float deltaTimeForRPM = 0.0005f;
	private float startTimeRPM = 0f;
	/// <summary>
	/// After a shift, engineTorque is held at 0.01 until shiftDelay seconds have passed.
	/// </summary>
	private bool isNeutral = false;
	private bool isOverRPM = false;

	private float startTimeShiftUp = 0f;
	private float startTimeShiftDown = 0f;
	public float shiftDelay = 0.01f;
	private float startTimeShiftDelay = 0f;
	/// <summary>
	/// Seconds after a shift during which a shift in the opposite direction is blocked.
	/// </summary>
	private float deltaTimeShift = 1f;
	private bool canShiftUp = true;
	private bool canShiftDown = true;

	public float startSpeedKPH = 0f;

	//HitPoints, col, isAlife, place
	public float hitPoints = 100f;
	public Vector3 contPointCoord;
	public bool isAlife = true;
	/// <summary>
	/// Static lap counter shared by all cars; NavigateTowardsWaypoint advances it.
	/// </summary>
	public static int lap = 0;
	public GameObject fire;
	public GameObject smoke;
	public bool isPaused = false;

	//Bots stops detection
	public float stopCount = 3f;
	/// <summary>
	/// Seconds spent reversing before normal steering resumes.
	/// </summary>
	public float rearCount = 3f;
	public Vector3 point;
	public bool isStop = false;
	public bool isRear = false;
	public float stopTime;
	private float rearTime;




	// Use this for initialization
	void Start ()
	{
		AdmobAd.Instance ().LoadInterstitialAd (true);
		// A stored choice takes priority; car 0 is the player only when nothing is stored.
		if (PlayerPrefs.HasKey ("carIndex")) {
			if (PlayerPrefs.GetInt ("carIndex") == carIndex) {
				human = true;
			} else {
				human = false;
			}
		} else if (carIndex == 0) {
			human = true;
		}
		if (human) {
			// Screen.width is an int, so these divisions are integer. Offsets run from the screen
			// centre, and buttons are Screen.width/5 square with a Screen.width/50 gap. At width
			// 1000 that gives size 200 and gap 20: up and down sit at x=280 with down at y=-h/2+20
			// and up 220 higher, while left and right sit at x=-480 and x=-280.
			buttonUp.pixelInset = new Rect ((Screen.width / 2 - Screen.width / 5 - Screen.width / 50), -Screen.height / 2 + Screen.width / 5 + Screen.width / 50, Screen.width / 5, Screen.width / 5);
			buttonDown.pixelInset = new Rect ((Screen.width / 2 - Screen.width / 5 - Screen.width / 50), -Screen.height / 2 + Screen.width / 50, Screen.width / 5, Screen.width / 5);
			buttonLeft.pixelInset = new Rect (-Screen.width / 2 + Screen.width / 50, -Screen.height / 2 + Screen.width / 50, Screen.width / 5, Screen.width / 5);
			buttonRight.pixelInset = new Rect (-Screen.width / 2 + Screen.width / 50 + Screen.width / 5, -Screen.height / 2 + Screen.width / 50, Screen.width / 5, Screen.width / 5);
			buttonPause.pixelInset = new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100);

			Vector3 newTextPosition = healthBar.transform.position;
			newTextPosition.z = -1f;
			healthBar.transform.position = newTextPosition;


			healthBar.pixelInset = new Rect (Screen.width / 2 - 400, Screen.height / 2 - 60, 290, 50);
			// Fill starts 1 pixel wide; OnCollisionEnter widens it as damage grows.
			healthBarColor.pixelInset = new Rect (Screen.width / 2 - 380, Screen.height / 2 - 50, 1, 30);


			// Zero-size insets hide the pause menu until it is opened.
			pausedMenu.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
			pausePlayButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
			pauseExitButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
		}

		// Moves the rigidbody's centre of mass to the COM marker.
		rigidbody.centerOfMass = COM.localPosition; 

		Screen.sleepTimeout = 0;

		//Setup Wheel Friction Curve
		SetupWheelFrictionCurve ();
		
		//set Enigne RPM
		startRPM = minEngineRPM;
		startSpeedKPH = 0f;
		
		//Setup AI
		if (target.Length > 0 && !human) {
			// The integer Random.Range excludes its upper bound, so the start index runs from 0 to
			// Length-2.
			currentWaypoint = Random.Range (0, target.Length - 1);
		}
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
	
		//Get Input
		PauseMenu ();
		// PauseMenu runs before GetInput, so touch handling sees the isPaused value from this
		// frame.
		GetInput ();
		ifAlife ();
	}
	
	//Fixed Update is called once per physics iteration
	void FixedUpdate() 
	{
		
		//Calculate Waypoints

		if (!randomTargets) {
			NavigateTowardsWaypoint ();
		} else {
			derbyBotsAI();
		}

		//Calculate GearBox
		ShiftGears ();

		//CalculateStiffness
		CalculateStiffness ();

		//Check orientation
		SetPoVOrientation ();
		
		//Set the variables to colliders
		SetValuesToColliders ();
	}


	/// <summary>
	/// Escape toggles the pause. A timeScale of 0 stops physics steps, but Update still runs, so
	/// Escape can resume the game.
	/// </summary>
	public void PauseMenu(){
		if (human && Input.GetKeyDown (KeyCode.Escape)) {
			if (!isPaused){
				Time.timeScale = 0f;
				
				Vector3 newTextPosition = pausedMenu.transform.position;
				newTextPosition.z = -3f;
				pausedMenu.transform.position = newTextPosition;
				
				pausedMenu.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
				pausePlayButton.pixelInset = new Rect (-Screen.width / 5, -Screen.height / 2.6f, Screen.width / 10, Screen.width / 20);
				pauseExitButton.pixelInset = new Rect (Screen.width / 5 - Screen.width / 10, -Screen.height / 2.6f, Screen.width / 10, Screen.width / 20);
				
				
				// The driving buttons shrink to zero size while paused, which hides them.
				buttonUp.pixelInset = new Rect (0, 0, 0, 0);
				buttonDown.pixelInset = new Rect (0, 0, 0, 0);
				buttonLeft.pixelInset = new Rect (0, 0, 0, 0);
				buttonRight.pixelInset = new Rect (0, 0, 0, 0);

				buttonPause.pixelInset = new Rect (0, 0, 0, 0);
				isPaused = true;
			} else if (isPaused){
				Time.timeScale = 1f;
				
				
				pausedMenu.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
				pausePlayButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
				pauseExitButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
				
				// Restores the same button layout that Start sets.
				buttonUp.pixelInset = new Rect((Screen.width/2 - Screen.width/5 - Screen.width/50), -Screen.height/2 + Screen.width/5 + Screen.width/50, Screen.width/5, Screen.width/5);
				buttonDown.pixelInset = new Rect((Screen.width/2 - Screen.width/5 - Screen.width/50), -Screen.height/2 + Screen.width/50, Screen.width/5, Screen.width/5);
				buttonLeft.pixelInset = new Rect(-Screen.width/2 + Screen.width/50, -Screen.height/2 + Screen.width/50, Screen.width/5, Screen.width/5);
				buttonRight.pixelInset = new Rect(-Screen.width/2 + Screen.width/50 + Screen.width/5, -Screen.height/2 + Screen.width/50, Screen.width/5, Screen.width/5);

				buttonPause.pixelInset = new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100);

				isPaused = false;
			}
		}
	}

	public void OnCollisionEnter(Collision col){

		// Impacts at 2 or less relative speed do no damage. The loop keeps the last contact point,
		// in local space and world space.
		if (col.relativeVelocity.magnitude > 2f) {
			foreach (ContactPoint contact in col.contacts) {
				contPointCoord = transform.InverseTransformPoint (contact.point);
				point = contact.point;
			}
			// Contacts below local y -0.4, under the car, cause no damage.
			if (contPointCoord.y > -0.4f) {
				// Damage is |z - 2| * 10: a contact at local z 1.5 costs 5, and one at z -2 costs
				// 40.
				hitPoints -= Mathf.Abs ((contPointCoord.z - 2) * 10);
				
				Instantiate (sparks, point, transform.rotation);
				
			}
		}
		if (human) {
						// Width is 200 - 2 * hitPoints: 100 HP gives 0, and 40 HP gives 120
						// pixels.
						healthBarColor.pixelInset = new Rect (Screen.width / 2 - 380, Screen.height / 2 - 50, Mathf.Round (200 - hitPoints * 2), 30);
				} 

	}


	/// <summary>
	/// Runs every frame; the place decrement happens only once per bot, because isAlife is cleared
	/// right after.
	/// </summary>
	public void ifAlife(){
		
		if (hitPoints < 0) {
			if(isAlife && !human){
				playerPlace.GetComponent<playerPlaceScript>().place -= 1;
			}

			isAlife = false;
			fire.SetActive(true);
			smoke.SetActive(false);
			// Pinning hitPoints at -1 keeps it below zero, so the dead branch stays selected.
			hitPoints = -1;
		}
		else if (hitPoints < 20) {
			smoke.SetActive(true);
		}
	}

	//Set values to colliders
	public void SetValuesToColliders()
	{
			if(isAlife){
				
				foreach (WheelCollider wCol in wColSteer)
				{
					wCol.steerAngle = steer * inputSteer;
				}
				//Set values for wheels
				foreach (WheelCollider wCol in wColDrive)
				{
					// Torque is split evenly: 500 torque with ratio 3 and full input gives 750 per
					// drive wheel.
					wCol.motorTorque = engineTorque * gearRatio[currentGear] * inputTorque / wColDrive.Length;
					wCol.brakeTorque = minBrake;

					//Traction Controll
					if (wCol.rpm > maxEngineRPM/gearRatio[currentGear] + 500f ){
						wCol.brakeTorque = 1000000000f;
					} else {
						wCol.brakeTorque = minBrake;
					}

				}
				
				//Brakes
				foreach (WheelCollider wCol in wColAll)
				{
					// Reverse input while moving forward brakes every wheel; once speed is no
					// longer positive, the brakes are cleared so the car can reverse.
					if (inputTorque < 0) {
						if (carSpeedKPH > 0) {
							wCol.motorTorque = 0;
							wCol.brakeTorque = maxBrake;
							isBrakeRelease = true;
						} else {
							wCol.brakeTorque = 0;
						}
					}
					
					if (inputTorque > 0) {
						
						// Forward input while rolling backward brakes; otherwise the brake is
						// cleared unless the over-rev lock value is set.
						if (carSpeedKPH < 0) {
							wCol.motorTorque = 0;
							wCol.brakeTorque = maxBrake;
						} else {
							if (wCol.brakeTorque < 1000000000f) wCol.brakeTorque = 0;	
							isBrakeRelease = false;
						}
					}
				
				
				//Set Brake values
				//Engine Brakes

					if (inputTorque == 0f) {
						wCol.brakeTorque = minBrake;
						if (isBrakeRelease) {
							isBrakeRelease = false;
						}
					}
			}			
		
			} else {
				foreach (WheelCollider wCol in wColAll) {
					wCol.brakeTorque = maxBrake;
				}
			}
	}
	
	public void SetPoVOrientation()
	{
		
		// carSpeedKPH comes from engineRPM and is negative in reverse, so the view turns 180
		// degrees.
		if (carSpeedKPH < 0)
		{
			PoV.transform.localRotation = Quaternion.Euler(0, 180, 0);
		}
		else
		{
			PoV.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
	}
	
	public void GetInput ()
	{
		if (isAlife) {
			if (human) {
				inputTorque = Input.GetAxis ("Vertical");
				inputSteer = Input.GetAxis ("Horizontal");
	
				
					// On Android the keyboard axes are dropped and touch zones decide the input;
					// later touches overwrite earlier ones.
					if (Application.platform == RuntimePlatform.Android)
				{
					inputSteer = 0;
					inputTorque = 0;
					if (Input.touchCount > 0) {
						for(int i =0; i < Input.touchCount; i++){
							Touch touch = Input.touches[i];
							Acc = Input.GetTouch (i).position;

							if (!isPaused){
								// Zones are in screen pixels from the bottom-left and use
								// Screen.width for both axes. At width 1000: left is x<220 with
								// y<220, right is 240<x<440 with y<220, brake is x>760 with y<220,
								// and accelerate is x>760 with 240<y<440.
								if (Acc.x < Screen.width / 5 + Screen.width / 50 && 
								    Acc.y < Screen.width / 5 + Screen.width / 50) {
									inputSteer = -1f;
								}
								
								if (Acc.x > Screen.width / 5 + Screen.width / 50 * 2 && 
								    Acc.x < Screen.width / 5 * 2 + Screen.width / 50 * 2 &&
								    Acc.y < Screen.width / 5 + Screen.width / 50) {
									inputSteer = 1f;
								}
								
								if (Acc.x > Screen.width - (Screen.width / 5 + Screen.width / 50 * 2) && 
								    Acc.y < Screen.width / 5 + Screen.width / 50) {
									inputTorque = -1f;
								}
								
								if (Acc.x > Screen.width - (Screen.width / 5 + Screen.width / 50 * 2) &&
								    Acc.y > Screen.width / 5 + Screen.width / 50 * 2 &&
								    Acc.y < Screen.width / 5 * 2 + Screen.width / 50 * 2) {
									inputTorque = 1f;
								}
							
							
								// Only a stationary touch on the pause button opens the menu.
								if (touch.phase == TouchPhase.Stationary && buttonPause.HitTest (touch.position) && !isPaused) {
									Time.timeScale = 0f;
									
									Vector3 newTextPosition = pausedMenu.transform.position;
									newTextPosition.z = -3f;
									pausedMenu.transform.position = newTextPosition;
									
									pausedMenu.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
									pausePlayButton.pixelInset = new Rect (-Screen.width / 5, -Screen.height / 2.6f, Screen.width / 10, Screen.width / 20);
									pauseExitButton.pixelInset = new Rect (Screen.width / 5 - Screen.width / 10, -Screen.height / 2.6f, Screen.width / 10, Screen.width / 20);
									
									
									buttonUp.pixelInset = new Rect (0, 0, 0, 0);
									buttonDown.pixelInset = new Rect (0, 0, 0, 0);
									buttonLeft.pixelInset = new Rect (0, 0, 0, 0);
									buttonRight.pixelInset = new Rect (0, 0, 0, 0);
									buttonPause.pixelInset = new Rect (0, 0, 0, 0);
									isPaused = true;
								}
							} else if (isPaused){
								if (touch.phase == TouchPhase.Stationary && pausePlayButton.HitTest (touch.position)) {
									Time.timeScale = 1f;
									
									
									pausedMenu.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
									pausePlayButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
									pauseExitButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
									
									buttonUp.pixelInset = new Rect((Screen.width/2 - Screen.width/5 - Screen.width/50), -Screen.height/2 + Screen.width/5 + Screen.width/50, Screen.width/5, Screen.width/5);
									buttonDown.pixelInset = new Rect((Screen.width/2 - Screen.width/5 - Screen.width/50), -Screen.height/2 + Screen.width/50, Screen.width/5, Screen.width/5);
									buttonLeft.pixelInset = new Rect(-Screen.width/2 + Screen.width/50, -Screen.height/2 + Screen.width/50, Screen.width/5, Screen.width/5);
									buttonRight.pixelInset = new Rect(-Screen.width/2 + Screen.width/50 + Screen.width/5, -Screen.height/2 + Screen.width/50, Screen.width/5, Screen.width/5);
									
									buttonPause.pixelInset = new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100);
									
									isPaused = false;
								}
								if (touch.phase == TouchPhase.Stationary && pauseExitButton.HitTest (touch.position)) {
									// timeScale is reset before the garage loads, so the next
									// scene does not start frozen.
									Time.timeScale = 1f;
									AdmobAd.Instance().ShowInterstitialAd();
									
									Application.LoadLevelAsync("garage");
								}
								
							}
						}
					}
				}
			} 
		}else{
			// A dead car gets no input at all.
			inputSteer = 0f;
			inputTorque = 0f;
		}

	}
	
	
	public void CalculateStiffness()
	{
		//Get RELATIVE velocity vector
		Vector3 relativeVelocity = transform.InverseTransformDirection(this.rigidbody.velocity);
		
		//Velocity in  Kmh
		carSpeedKPH = engineRPM / gearRatio[currentGear] * wColDrive[0].radius * 2 * 3.14f * 60 / 1000;
		
		//Velocity from Rigidbody
		sqrVelx = relativeVelocity.x * relativeVelocity.x;
		sqrvelz = relativeVelocity.z * relativeVelocity.z;
		
		//SetSteer - auto counter-steer
		if (Mathf.Abs (carSpeedKPH) > 10f) {
			// Steering narrows with speed: 75 km/h gives 40-25=15 degrees, and 120 km/h gives 0,
			// which is then raised to minSteer.
			steer = maxSteer - Mathf.Abs (carSpeedKPH / 3f);
		} else {
			steer = maxSteer;
		}
		//Add base speed for counter-steering
		if (steer < minSteer) {
						steer = minSteer;
				}
		
		//Decrease Wheel Stiffness on sliding
		if (Mathf.Abs (carSpeedKPH) < 5f && inputTorque == 0f) {
			wfcS.extremumValue = 1500;
			wfcS.asymptoteValue = 750;
		} else {
			// Grip drops with the squared sideways speed: 10 m/s sideways gives 300-100=200, with
			// an asymptote of 100.
			wfcS.extremumValue = Mathf.Clamp (frictionSidewaysExtremumValue - sqrVelx, 0, frictionSidewaysExtremumValue);
			wfcS.asymptoteValue = Mathf.Clamp (frictionSidewaysExtremumValue / 2 - sqrVelx / 2, 0, frictionSidewaysExtremumValue / 2);
		}
		
		if (Mathf.Abs (sqrvelz) < 1f && inputTorque == 0f) {
			wfcF.extremumValue = 2500;
			wfcF.asymptoteValue = 1250;
		} else {
			// A forward speed of 5 m/s (sqrvelz 25) gives 300-75=225, with an asymptote of 112.5.
			wfcF.extremumValue = Mathf.Clamp (frictionForwardExtremumValue - sqrvelz * 3, frictionForwardMinValue, frictionForwardExtremumValue);
			wfcF.asymptoteValue = Mathf.Clamp (frictionForwardExtremumValue / 2 - sqrvelz * 3 / 2, frictionForwardMinValue / 2, frictionForwardExtremumValue / 2);
		}
		
		
		//limit Extremum values
		if (wfcS.extremumValue < frictionSidewaysMinValue) {
			wfcS.extremumValue = frictionSidewaysMinValue;
		}
		if (wfcS.asymptoteValue < frictionSidewaysMinValue / 2) {
			wfcS.asymptoteValue = frictionSidewaysMinValue / 2;
		}
		//set curves to wheelcolliders
		foreach (WheelCollider wc in wColDrive) {
			wc.forwardFriction = wfcF;
			wc.sidewaysFriction = wfcS;
		}
		
		foreach (WheelCollider wc in wColSteer) {
			wc.sidewaysFriction = wfcS;
			wc.forwardFriction = wfcF;
		}
	}
	
	/// <summary>
	/// Only the slip points and stiffness set here stay fixed; CalculateStiffness overwrites the
	/// values every step.
	/// </summary>
	public void SetupWheelFrictionCurve()
	{
		
		wfcF = new WheelFrictionCurve ();
		wfcF.extremumSlip = 1;
		wfcF.extremumValue = 300;
		wfcF.asymptoteSlip = 2;
		wfcF.asymptoteValue = 150;
		wfcF.stiffness = 0.99f;
		
		wfcS = new WheelFrictionCurve ();
		wfcS.extremumSlip = 1;
		wfcS.extremumValue = 300;
		wfcS.asymptoteSlip = 2;
		wfcS.asymptoteValue = 150;
		wfcS.stiffness = 1f;
	}
	
	public void ShiftGears(){
		
		//Calculate average RPM
		averageWheelRPM = 0f;
		wheelDriveCount = 0;
		foreach (WheelCollider col in wColDrive) {
			averageWheelRPM += col.rpm;
			wheelDriveCount++;
		}
		//Calculate Engine RPM from Wheel RPM and Gear Ratio
		
		engineRPM = averageWheelRPM / wheelDriveCount * gearRatio [currentGear];
		
		//correct engine pitch
		if (Mathf.Abs (engineRPM) < xxEngineRPM) {
			audio.pitch = 0.3f;
						} else {
			// Pitch follows the rpm share: 2500 of 5000 gives 0.5.
			audio.pitch =  Mathf.Abs(engineRPM / maxEngineRPM);
				}
		
		
		//ShiftGears
		
		//SHIFTUP
		if (engineRPM > maxEngineRPM) {
			// In top gear the engine is cut to 0.01 torque and the method returns early, which
			// skips the torque curve and the timers.
			if (currentGear < gearRatio.Length - 1) {
				if (canShiftUp){
					currentGear++;
					isNeutral = true;
					// An upshift blocks downshifting for deltaTimeShift seconds, and a downshift
					// blocks upshifting the same way.
					canShiftDown = false;
					startTimeShiftDown = Time.time;
					startTimeShiftDelay = Time.time;
				}
			} else {
				engineTorque = 0.01f;
				isOverRPM = true;
				return;
			}
		}
		//ShiftDown
		else if (engineRPM < minEngineRPM) {
			isOverRPM = false;
			
			if (currentGear > 0 && canShiftDown) {
				currentGear--;
				isNeutral = true;
				canShiftUp = false;
				startTimeShiftUp = Time.time;
				startTimeShiftDelay = Time.time;
				engineTorque = 0.01f;
			}
		}
		
		//TORQUE CURVE 
		
		//SMOOTH INCREASE 
		if (engineRPM > xxEngineRPM && Mathf.Abs (engineRPM) < maxEngineRPM) {
			isOverRPM = false;
			if (!isNeutral) {
				// Linear torque curve: at 2850 rpm, (500-250)*(2150/4300)+250 = 375.
				engineTorque = (maxEngineTorque - minEngineTorque) * (engineRPM - xxEngineRPM) / (maxEngineRPM - xxEngineRPM) + minEngineTorque;
				startRPM += (engineRPM - startRPM);
				isOverRPM = false;
			} else {
				// Right after a shift isNeutral is set, so this step still gets only 0.01 torque.
				engineTorque = 0.01f;
				startRPM = engineRPM;
			}
		} 
		
		else if (engineRPM < xxEngineRPM) {
			// Reverse, which has negative rpm, and low rpm get minEngineTorque.
			engineTorque = minEngineTorque;
		} 
		else {
			engineTorque = minEngineTorque;
		}
		
		
		
		// Cuts drive in reverse beyond 40 km/h.
		if (carSpeedKPH < -40) {
			engineTorque = 0f;
		}
		
		//delay from neutral to RPM delta check
		if (Time.time > startTimeShiftUp + deltaTimeShift) {
			canShiftUp = true;
		}
		if (Time.time > startTimeShiftDown + deltaTimeShift) {
			canShiftDown = true;
		}
		// With shiftDelay 0.01, drive torque returns about 0.01 s after a shift.
		if (Time.time > startTimeShiftDelay + shiftDelay) {
			isNeutral = false;
		}
		
		// Also catches over-rev in reverse, since the absolute value is used.
		if (Mathf.Abs (engineRPM) > maxEngineRPM) {
			engineTorque = 0.01f;
		}

		startRPM = engineRPM;
	}

	private void NavigateTowardsWaypoint(){
		//Steer to the next waypoint
		if (target.Length > 0) {
				// The target is taken at the car's own height, so a height difference does not
				// affect steering or the reach test.
				RelativeWaypointPosition = transform.InverseTransformPoint (target [currentWaypoint].transform.position.x, transform.position.y, target [currentWaypoint].transform.position.z);
				if (!human) {
						// x / magnitude is the sine of the bearing: a waypoint 30 degrees to the
						// right gives 0.5.
						inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
						if (Mathf.Abs (inputSteer) < 1f) {
								inputTorque = 1f;
						} else {
								inputTorque = 0f;
						}
				}
				//Next Waypoint if reached
				
				if (RelativeWaypointPosition.magnitude < 1) {
						currentWaypoint++;
						
						//Next Lap if end of the WayPoints paths
						if (currentWaypoint >= target.Length) {
								currentWaypoint = 0;
								lap++;
						}
				}
		} 
	}
	
	/// <summary>
	/// Targets here are other cars, since each one is read with GetComponent&lt;CarControl&gt;.
	/// </summary>
	private void derbyBotsAI(){
		if (target.Length > 0) {
			// While reversing, the heading is not updated, so the reverse inputs stay in place.
			if (!isRear){
				RelativeWaypointPosition = transform.InverseTransformPoint (target [currentWaypoint].transform.position.x, transform.position.y, target [currentWaypoint].transform.position.z);
			if (!human) {
					inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
					if (Mathf.Abs (inputSteer) < 1f) {
							inputTorque = 1f;
					} else {
							inputTorque = 0f;
					}
				}
			}
				// Within 5 units a new random car is picked; up to eight retries skip dead cars,
				// and after that the last pick is kept even if dead.
				if (RelativeWaypointPosition.magnitude < 5f) {
					currentWaypoint = Random.Range(0, target.Length);
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
					if (!target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife){
						currentWaypoint = Random.Range(0, target.Length);
					}
				}
		} 
	
		// sqrvelz under 15 means forward speed below about 3.9 m/s; the stop timer restarts
		// whenever the car is faster.
		if (sqrvelz < 15f) {
			if (!isStop){
				isStop = true;
				stopTime = Time.time;

			} else if (Time.time - stopTime > stopCount && !isRear){
				inputTorque = -1;
				// The integer Random.Range(-1, 2) yields -1, 0 or 1. This step is not limited to
				// bots, but for the player the next Update overwrites the inputs.
				inputSteer = Random.Range(-1, 2);
				isRear = true;
				rearTime = Time.time;
			}
		} else {
				stopTime = Time.time;
			isStop = false;
		}

		// After rearCount seconds of reversing, both flags clear and the stop timer starts over.
		if (isRear && Time.time - rearTime > rearCount) {
						isRear = false;
						isStop = false;
				}
	}
}
