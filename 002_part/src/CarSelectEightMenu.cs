using System;
using UnityEngine;

[Serializable]
public class CarSelectEightMenu : MonoBehaviour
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

	public CarSelectEightMenu()
	{
	}

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty, fon);
		if (window == 0)
		{
			GUI.skin = style;
			AutoResize(480, 320);
			if (GUI.Button(new Rect((float)12, (float)285, (float)75, (float)25), string.Empty, back))
			{
				Application.LoadLevel(3);
			}
			if (GUI.Button(new Rect((float)380, (float)285, (float)75, (float)25), string.Empty, car1))
			{
				theBrain.selectedPlayerCar = 8;
				Application.LoadLevel(4);
			}
			if (window == 4)
			{
				AutoResize(480, 320);
				GUI.Box(new Rect((float)115, (float)111, (float)250, (float)98), string.Empty, sloadscr);
				if (GUI.Button(new Rect((float)190, (float)183, (float)100, (float)50), string.Empty, back))
				{
					window = 0;
				}
			}
		}
	}

	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 v = new Vector2((float)Screen.width / (float)screenWidth, (float)Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(v.x, v.y, 1f));
	}
}
