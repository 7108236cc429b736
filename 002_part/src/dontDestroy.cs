/*
 * Keeps the object this component is attached to alive across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class dontDestroy : MonoBehaviour
{
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
}
