/*
 * Mode chooser on a 480x320 layout with two large panels. The first sets BrainScript.type to 1 and
 * loads scene 3. The second opens a store page in the browser and also loads scene 3. Back returns
 * to scene 1.
 */
using System;
using UnityEngine;

[Serializable]
public class MapSelectionMenu : MonoBehaviour
{
	private BrainScript theBrain;

	public GUIStyle fon;

	public GUIStyle map1;

	public GUIStyle map2;

	public GUIStyle back;

	public GUIStyle coming;

	public int window;

	public GUISkin skin;

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnGUI()
	{
		GUI.skin = skin;
		if (window == 0)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fon);
		}
		if (window == 0)
		{
			AutoResize(480, 320);
			if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
			{
				Application.LoadLevel(1);
			}
			if (GUI.Button(new Rect(30, 68, 195, 210), string.Empty, map1))
			{
				theBrain.type = 1;
				Application.LoadLevel(3);
			}
			// Loads scene 3 without writing theBrain.type, so whatever type held before stays in
			// effect.
			if (GUI.Button(new Rect(255, 68, 195, 210), string.Empty, map2))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en");
				Application.LoadLevel(3);
			}
		}
	}

	/// <summary>
	/// Real size over 480x320; for example, 1440x960 scales both axes by 3.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 v = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(v.x, v.y, 1f));
	}
}
