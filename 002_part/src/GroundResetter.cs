/*
 * Each frame, once the object's y falls below 9, snaps it to (0, 10, 0) and zeroes the x, y and z
 * components of its rotation, leaving w as it was.
 */
using System;
using UnityEngine;

[Serializable]
public class GroundResetter : MonoBehaviour
{
	public virtual void Update()
	{
		if (!(transform.position.y >= 9f))
		{
			Vector3 position = transform.position;
			position.y = 10f;
			position.x = 0f;
			position.z = 0f;
			transform.position = position;

			Quaternion rotation = transform.rotation;
			rotation.y = 0f;
			rotation.x = 0f;
			rotation.z = 0f;
			transform.rotation = rotation;
		}
	}
}
