/*
 * Screen for a single car, with the same layout as the eight-car menu. Back loads scene 3. The car
 * button stores 7 in BrainScript.selectedPlayerCar and then loads scene 4.
 */
using System;
using UnityEngine;

[Serializable]
public class CarSelectSevenMenu : MonoBehaviour
{
	private BrainScript theBrain;

	public int window;

	public GUISkin style;

	public GUIStyle fon;

	public GUIStyle car1;

	public GUIStyle car2;

	public GUIStyle car3;

	public GUIStyle car4;

	public GUISkin style15;

	public GUIStyle back;

	public GUIStyle garage;

	public GUIStyle sloadscr;

	public int moneycar;

	public int nothavemoney;

	public virtual void Awake()
	{
		// A BrainScript must already be present when this wakes; otherwise theBrain stays null and
		// the car button has nothing to write to.
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fon);
		if (window == 0)
		{
			GUI.skin = style;
			// Set before any button is drawn, so every rect below is in 480x320 units rather than
			// pixels.
			AutoResize(480, 320);
			if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
			{
				Application.LoadLevel(3);
			}
			if (GUI.Button(new Rect(380, 285, 75, 25), string.Empty, car1))
			{
				theBrain.selectedPlayerCar = 7;
				Application.LoadLevel(4);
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
		}
	}

	/// <summary>
	/// Per-axis scale is real size divided by virtual size. A 1280x720 screen gives about 2.667 by
	/// 2.25, so the layout stretches rather than letterboxing.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 v = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(v.x, v.y, 1f));
	}
}
