/*
 * Drives a trailer's physics each fixed step. Start sets the rigidbody's centre of mass and mass,
 * builds the two friction curves and records where the support starts. FixedUpdate reads input
 * while connected, then CalculateStiffness rewrites both curves on every wheel, setSupport moves
 * the support, and each wheel's brake torque is picked by comparing the input sign with the speed
 * sign. SetupWheelFrictionCurve must run before the first fixed step, because later steps change
 * only the curves' extremum and asymptote values.
 */
using UnityEngine;

public class TrailerControl : MonoBehaviour {

	public bool isActive = true;


	// Handling
	public bool isConnected;
	public GameObject support;
	public float supportUpY;
	public float supportLength;
	public WheelCollider[] wColAll;
	public float maxBrake = 5000;
	public float minBrake = 50;
	public float carSpeedKPH;
	public float inputTorque;
	// TRAILER feature
	public Transform COM;

	private float averageWheelRPM;
	// Friction & Speed & Brky	
	public  float frictionForwardExtremumValue = 300;
	public  float frictionForwardMinValue = 100;
	public  float frictionSidewaysExtremumValue = 300;
	public  float frictionSidewaysMinValue = 100;
	WheelFrictionCurve wfcF;
	WheelFrictionCurve wfcS;
	public float testSQRVel;
	Vector3 supportStartPos;

	// Temporary game vars
	bool isStartMission = false;
	bool isEnterTruckCollider = false;

	public float trailerMass = 8000;

	// Sounds
	public AudioClip connectSound;

	// Mission
	public GameObject destinationMarker;
	public Vector3 cargoDestinationPosition;
	public float cargoMass;
	public float cargoReward;
	public float cargoCost;
	public float cargoBreakable;
	public string cargoName;



	// Initialization
	void Start () {
		// Rigidbody
		GetComponent<Rigidbody>().centerOfMass = COM.localPosition;
		// Total mass is trailer plus cargo, e.g. 8000 + 2000 gives 10000.
		GetComponent<Rigidbody>().mass = trailerMass + cargoMass;
		Screen.sleepTimeout = 0;
		
		// FRICTION & BRAKES
		SetupWheelFrictionCurve();
		// From here on the support's position is held in this copy, and setSupport writes it back
		// every step, so other changes to the support's local position are overwritten.
		supportStartPos = support.transform.localPosition;				
	}
	
	void OnGUI(){

	}


	void FixedUpdate () {

		// INPUT
		if(isConnected){
			// Input is only read while connected; otherwise inputTorque keeps its last value, and
			// the brake choice below uses that value.
			inputTorque = Input.GetAxis("Vertical");
		}

		CalculateStiffness();

				
		setSupport();
		
		// apply brakes
		foreach(WheelCollider wCol in wColAll){
			// Negative input while rolling forward, or positive input while rolling backward, gets
			// maxBrake; every other case, including zero input, gets minBrake.
			if(inputTorque<0) {
				if(carSpeedKPH>0) {
				wCol.brakeTorque = maxBrake;
				} else {
					wCol.brakeTorque = minBrake;
				}
			}
			if(inputTorque>0) {
				if(carSpeedKPH<0) {
					wCol.brakeTorque = maxBrake;
				} else {
					wCol.brakeTorque = minBrake;
				}
			}
			if(inputTorque==0) {
				wCol.brakeTorque = minBrake;
			}
		}

	}


	public void OnTriggerEnter(Collider other) {
		if(other.name=="head") {

		}
	}

	public void OnTriggerExit(Collider other) {

	}

	public void setSupport(){
		// Supporting
		if (!isConnected) {
				// Пока что проверяем что бы ходил только до определенной высоты.
			if (support.transform.localPosition.y > supportUpY-supportLength) {
				// Each step moves the support 0.01 units; the check looks at the position before
				// the step, so it can pass the limit by up to one step.
				supportStartPos.y -= 0.01f;
			}
		} else {
			if (support.transform.localPosition.y < supportUpY){
				supportStartPos.y += 0.01f;
			}
		}
		support.transform.localPosition = supportStartPos;
	}


	public void CalculateStiffness() {
		// In local space, x is sideways motion and z is motion along the trailer's forward axis.
		Vector3 relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);

		// CALCULATING WHEel SPEED
		carSpeedKPH = wColAll[0].rpm * wColAll[0].radius * 2 * 3.14f * 60 / 1000; // Calculating wheel speed

		float sqrVelx = relativeVelocity.x * relativeVelocity.x;
		float sqrVelz = relativeVelocity.z * relativeVelocity.z;

		// At low speed with little sideways slide, sideways grip rises as speed falls: at 5 km/h
		// the extremum is 2500/5 = 500 and the asymptote 250. At exactly 0 it is 2500 and 1250,
		// which avoids dividing by zero.
		if (Mathf.Abs(carSpeedKPH) < 15 && Mathf.Abs(sqrVelx) < 2) {
		
			if(carSpeedKPH!=0) {
				wfcS.extremumValue = 2500 / Mathf.Abs(carSpeedKPH);
				wfcS.asymptoteValue = 1250 / Mathf.Abs(carSpeedKPH);
			}
			if (carSpeedKPH==0) {
				wfcS.extremumValue = 2500;
				wfcS.asymptoteValue = 1250;
			}

		} else {
			// Sideways grip falls by the squared sideways speed: at 10 m/s the values are 300-100
			// = 200 and 150-50 = 100, and they never go below 0.
			wfcS.extremumValue = Mathf.Clamp(frictionSidewaysExtremumValue-sqrVelx,0,frictionSidewaysExtremumValue);
			wfcS.asymptoteValue = Mathf.Clamp(frictionSidewaysExtremumValue/2-sqrVelx/2,0,frictionSidewaysExtremumValue/2);
		}
			
			
		// When nearly stopped with no input, strong forward grip holds the trailer in place.
		// Otherwise forward grip also falls with the sideways sqrVelx.
		if (Mathf.Abs(sqrVelz) < 1 && inputTorque == 0) {
			wfcF.extremumValue = 2500;
			wfcF.asymptoteValue = 1250;

		} else {
			wfcF.extremumValue = Mathf.Clamp(frictionForwardExtremumValue-sqrVelx,0,frictionForwardExtremumValue);
			wfcF.asymptoteValue = Mathf.Clamp(frictionForwardExtremumValue/2-sqrVelx/2,0,frictionForwardExtremumValue/2);
		}

		
		// FRICTION APPLIED TO WHEELS
		if (wfcF.extremumValue < frictionForwardMinValue) wfcF.extremumValue = frictionForwardMinValue;
		if (wfcF.asymptoteValue < frictionForwardMinValue / 2) wfcF.asymptoteValue = frictionForwardMinValue / 2;	
		if (wfcS.extremumValue < frictionSidewaysMinValue) wfcS.extremumValue = frictionSidewaysMinValue;
		if (wfcS.asymptoteValue < frictionSidewaysMinValue / 2) wfcS.asymptoteValue = frictionSidewaysMinValue / 2;
		
		foreach (WheelCollider wCol in wColAll) {
			wCol.forwardFriction = wfcF;
			wCol.sidewaysFriction = wfcS;
		}


	}


	public void SetupWheelFrictionCurve(){
		wfcF = new WheelFrictionCurve();
		// The slip points and stiffness set here are never changed later; CalculateStiffness only
		// rewrites the values.
		wfcF.extremumSlip = 1.0f;
		wfcF.extremumValue = 300;
		wfcF.asymptoteSlip = 2.0f;
		wfcF.asymptoteValue = 150;
		wfcF.stiffness = 1f;

		wfcS = new WheelFrictionCurve();
		wfcS.extremumSlip = 1.0f;
		wfcS.extremumValue = 300;
		wfcS.asymptoteSlip = 2.0f;
		wfcS.asymptoteValue = 150;
		wfcS.stiffness = 1f;

	}

}
