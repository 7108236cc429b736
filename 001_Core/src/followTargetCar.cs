using UnityEngine;

/// <summary>
/// Chase camera: eases yaw and height toward the target and stays distance behind it horizontally.
/// </summary>
public class followTargetCar : MonoBehaviour {

	
	public Transform target;
	public float distance = 4.0f;
	public float height = 1.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public int carIndex = 0;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	private Vector3 pos;

	void LateUpdate () {
		
        // Calculate the current rotation angles
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;
		
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
		
        // Damp the rotation around the y-axis
		
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		
        // Damp the height
		
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
        // Convert the angle into a rotation
		
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Offsets along the eased yaw only, so the camera swings wide in turns. y is replaced
        // next.
        transform.position -= currentRotation * Vector3.forward * distance;
		
        // Set the height of the camera
		
		
		pos = transform.position;

		// Height is eased separately so bumps in the target's height are smoothed.
		pos.y = currentHeight;
		transform.position = pos;
		
        // Always look at the target
        transform.LookAt(target);
    }
}
