using System;
using UnityEngine;

[Serializable]
public class start : MonoBehaviour
{
	public int window;

	public GUIStyle style;

	public start()
	{
	}

	public virtual void OnGUI()
	{
		if (window == 0 && GUI.Button(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty, style))
		{
			Application.LoadLevel(1);
		}
	}
}
