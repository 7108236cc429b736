using System;
using UnityEngine;

[Serializable]
public class dontDestroy : MonoBehaviour
{
	public dontDestroy()
	{
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
}
