/*
 * Title screen made of one screen-sized button with no text. A click while window is 0 loads scene
 * 1.
 */
using System;
using UnityEngine;

[Serializable]
public class start : MonoBehaviour
{
	public int window;

	public GUIStyle style;

	public virtual void OnGUI()
	{
		if (window == 0 && GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, style))
		{
			Application.LoadLevel(1);
		}
	}
}
