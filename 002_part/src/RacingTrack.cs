/*
 * When the track scene wakes, reads selectedPlayerCar from BrainScript and spawns the matching car
 * prefab, CAR1 to CAR8, at (xpos1, ypos1, zpos1) with no rotation. A value outside 1-8 spawns no
 * car.
 */
using System;
using UnityEngine;

[Serializable]
public class RacingTrack : MonoBehaviour
{
	private BrainScript theBrain;

	public Transform CAR1;

	public Transform CAR2;

	public Transform CAR3;

	public Transform CAR4;

	public Transform CAR5;

	public Transform CAR6;

	public Transform CAR7;

	public Transform CAR8;

	/// <summary>
	/// Spawn point serialized per scene, shared by all eight cars.
	/// </summary>
	public float xpos1;

	public float ypos1;

	public float zpos1;

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
		// The eight checks are separate but all test one value, so at most one prefab is
		// instantiated. For example, 7, as the seven-car menu sets, spawns CAR7.
		if (theBrain.selectedPlayerCar == 1)
		{
			UnityEngine.Object.Instantiate(CAR1, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 2)
		{
			UnityEngine.Object.Instantiate(CAR2, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 3)
		{
			UnityEngine.Object.Instantiate(CAR3, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 4)
		{
			UnityEngine.Object.Instantiate(CAR4, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 5)
		{
			UnityEngine.Object.Instantiate(CAR5, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 6)
		{
			UnityEngine.Object.Instantiate(CAR6, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 7)
		{
			UnityEngine.Object.Instantiate(CAR7, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 8)
		{
			UnityEngine.Object.Instantiate(CAR8, new Vector3(xpos1, ypos1, zpos1), Quaternion.identity);
		}
	}
}
