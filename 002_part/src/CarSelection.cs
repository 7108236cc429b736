/*
 * Garage grid of eight cars on a 480x320 layout, in two rows of four: columns at x 15, 129, 243
 * and 356, rows at y 53 and 163. Each button stores its car number 1-8 in
 * BrainScript.selectedPlayerCar and loads that car's scene. Cars 1-6 go to scenes 15-20, car 7 to
 * scene 32 and car 8 to scene 33. Back returns to scene 1.
 */
using System;
using UnityEngine;

[Serializable]
public class CarSelection : MonoBehaviour
{
	private BrainScript theBrain;

	/// <summary>
	/// 0 shows the grid. A car click sets it to 5, after which only the fon background is drawn on
	/// later passes.
	/// </summary>
	public int window;

	public GUISkin style;

	public GUIStyle fon;

	public GUIStyle car1;

	public GUIStyle car2;

	public GUIStyle car3;

	public GUIStyle car4;

	public GUIStyle car5;

	public GUIStyle car6;

	public GUIStyle car7;

	public GUIStyle car8;

	public GUISkin style15;

	public GUIStyle back;

	public GUIStyle garage;

	public GUIStyle sloadscr;

	public GUIStyle fon3;

	public int moneycar;

	public int nothavemoney;

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fon);
		if (window == 0)
		{
			GUI.skin = style;
			AutoResize(480, 320);
			if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
			{
				Application.LoadLevel(1);
			}
			if (GUI.Button(new Rect(15, 53, 105, 97), string.Empty, car1))
			{
				// LoadLevel returns and the rest of this OnGUI pass still runs, now with window at
				// 5.
				theBrain.selectedPlayerCar = 1;
				Application.LoadLevel(15);
				window = 5;
			}
			if (GUI.Button(new Rect(129, 53, 105, 97), string.Empty, car2))
			{
				theBrain.selectedPlayerCar = 2;
				Application.LoadLevel(16);
				window = 5;
			}
			if (GUI.Button(new Rect(243, 53, 105, 97), string.Empty, car3))
			{
				theBrain.selectedPlayerCar = 3;
				Application.LoadLevel(17);
				window = 5;
			}
			if (GUI.Button(new Rect(356, 53, 105, 97), string.Empty, car4))
			{
				theBrain.selectedPlayerCar = 4;
				Application.LoadLevel(18);
				window = 5;
			}
			if (GUI.Button(new Rect(15, 163, 105, 97), string.Empty, car5))
			{
				theBrain.selectedPlayerCar = 5;
				Application.LoadLevel(19);
				window = 5;
			}
			if (GUI.Button(new Rect(129, 163, 105, 97), string.Empty, car6))
			{
				theBrain.selectedPlayerCar = 6;
				Application.LoadLevel(20);
				window = 5;
			}
			if (GUI.Button(new Rect(243, 163, 105, 97), string.Empty, car7))
			{
				theBrain.selectedPlayerCar = 7;
				Application.LoadLevel(32);
				window = 5;
			}
			if (GUI.Button(new Rect(356, 163, 105, 97), string.Empty, car8))
			{
				theBrain.selectedPlayerCar = 8;
				Application.LoadLevel(33);
				window = 5;
			}
			if (window == 4)
			{
				AutoResize(480, 320);
				GUI.Box(new Rect(115, 111, 250, 98), string.Empty, sloadscr);
				if (GUI.Button(new Rect(190, 183, 100, 50), string.Empty, back))
				{
					window = 0;
				}
			}
			// Reached in the same pass as a car click, so the full-screen fon3 overlay is painted
			// over the grid right after the choice.
			if (window == 5)
			{
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fon3);
				if (window == 5)
				{
					AutoResize(480, 320);
				}
			}
		}
	}

	/// <summary>
	/// Scales the 480x320 layout to the real screen per axis. A 1920x1080 screen gives factors of 4
	/// and 3.375.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 v = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(v.x, v.y, 1f));
	}
}
