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
			transform.position = position;
			position = transform.position;
			position.x = 0f;
			transform.position = position;
			position = transform.position;
			position.z = 0f;
			transform.position = position;

			Quaternion rotation = transform.rotation;
			rotation.y = 0f;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.x = 0f;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.z = 0f;
			transform.rotation = rotation;
		}
	}
}
