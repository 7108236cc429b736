/*
 * Track picker on a 480x320 layout: sixteen 70-pixel slots in rows of six, six and four. Each slot
 * draws a button only when the matching BrainScript starrN field holds one of two tested values,
 * and that value picks which of the slot's two styles is shown. A click stores the track number in
 * selectedrace and loads its scene: tracks 1-10 go to scenes 5-14 and tracks 11-16 to scenes
 * 21-26. A back button returns to scene 3.
 */
using System;
using UnityEngine;

[Serializable]
public class MapChanger : MonoBehaviour
{
	/// <summary>
	/// Source of the starr1..starr16 values that decide which buttons appear, and receiver of the
	/// chosen selectedrace.
	/// </summary>
	private BrainScript theBrain;

	/// <summary>
	/// Only 0 lets the first guarded block draw. The starred track 1 button sets it to 4.
	/// </summary>
	public int window;

	public GUISkin style;

	/// <summary>
	/// Styles come in pairs per track: st0 is used when that track's starr field is 0, and st3 when
	/// it holds the second tested value.
	/// </summary>
	public GUIStyle map1st0;

	public GUIStyle map1st3;

	public GUIStyle map2st0;

	public GUIStyle map2st3;

	public GUIStyle map3st0;

	public GUIStyle map3st3;

	public GUIStyle map4st0;

	public GUIStyle map4st3;

	public GUIStyle map5st0;

	public GUIStyle map5st3;

	public GUIStyle map6st0;

	public GUIStyle map6st3;

	public GUIStyle map7st0;

	public GUIStyle map7st3;

	public GUIStyle map8st0;

	public GUIStyle map8st3;

	public GUIStyle map9st0;

	public GUIStyle map9st3;

	public GUIStyle map10st0;

	public GUIStyle map10st3;

	public GUIStyle map11st0;

	public GUIStyle map11st3;

	public GUIStyle map12st0;

	public GUIStyle map12st3;

	public GUIStyle map13st0;

	public GUIStyle map13st3;

	public GUIStyle map14st0;

	public GUIStyle map14st3;

	public GUIStyle map15st0;

	public GUIStyle map15st3;

	public GUIStyle map16st0;

	public GUIStyle map16st3;

	public GUIStyle map17st0;

	public GUIStyle map17st3;

	public GUIStyle map18st0;

	public GUIStyle map18st3;

	public GUIStyle map19st0;

	public GUIStyle map19st3;

	public GUIStyle map20st0;

	public GUIStyle map20st3;

	public GUIStyle back;

	public GUIStyle load;

	public GUIStyle fon2;

	/// <summary>
	/// Painted full-screen on every pass, before any window check, as the backdrop.
	/// </summary>
	public GUIStyle boxstyle;

	public virtual void Awake()
	{
		theBrain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
	}

	public virtual void OnGUI()
	{
		// Assigned first so every control drawn in this pass uses this skin.
		GUI.skin = style;
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, boxstyle);
		// The window check guards the scaling call and the buttons up to track 6's 0-state.
		// Everything after its closing brace is drawn whatever window holds.
		if (window == 0)
		{
			AutoResize(480, 320);
			// Each slot has two tests on the same rect with different values, so at most one
			// button shows per slot. For example, starr2 = 3 draws map2st3 at (90,30), while
			// starr2 = 1 draws nothing there.
			if (theBrain.starr1 == 0 && GUI.Button(new Rect(20, 30, 70, 70), string.Empty, map1st0))
			{
				theBrain.selectedrace = 1;
				Application.LoadLevel(5);
			}
			// Track 1's second state is tested against 1, where every other track uses 3. Its
			// click also sets window to 4, which hides the guarded block on later passes.
			if (theBrain.starr1 == 1 && GUI.Button(new Rect(20, 30, 70, 70), string.Empty, map1st3))
			{
				theBrain.selectedrace = 1;
				Application.LoadLevel(5);
				window = 4;
			}
			if (theBrain.starr2 == 0 && GUI.Button(new Rect(90, 30, 70, 70), string.Empty, map2st0))
			{
				theBrain.selectedrace = 2;
				Application.LoadLevel(6);
			}
			if (theBrain.starr2 == 3 && GUI.Button(new Rect(90, 30, 70, 70), string.Empty, map2st3))
			{
				theBrain.selectedrace = 2;
				Application.LoadLevel(6);
			}
			if (theBrain.starr3 == 0 && GUI.Button(new Rect(160, 30, 70, 70), string.Empty, map3st0))
			{
				theBrain.selectedrace = 3;
				Application.LoadLevel(7);
			}
			if (theBrain.starr3 == 3 && GUI.Button(new Rect(160, 30, 70, 70), string.Empty, map3st3))
			{
				theBrain.selectedrace = 3;
				Application.LoadLevel(7);
			}
			if (theBrain.starr4 == 0 && GUI.Button(new Rect(230, 30, 70, 70), string.Empty, map4st0))
			{
				theBrain.selectedrace = 4;
				Application.LoadLevel(8);
			}
			if (theBrain.starr4 == 3 && GUI.Button(new Rect(230, 30, 70, 70), string.Empty, map4st3))
			{
				theBrain.selectedrace = 4;
				Application.LoadLevel(8);
			}
			if (theBrain.starr5 == 0 && GUI.Button(new Rect(300, 30, 70, 70), string.Empty, map5st0))
			{
				theBrain.selectedrace = 5;
				Application.LoadLevel(9);
			}
			if (theBrain.starr5 == 3 && GUI.Button(new Rect(300, 30, 70, 70), string.Empty, map5st3))
			{
				theBrain.selectedrace = 5;
				Application.LoadLevel(9);
			}
			if (theBrain.starr6 == 0 && GUI.Button(new Rect(370, 30, 70, 70), string.Empty, map6st0))
			{
				theBrain.selectedrace = 6;
				Application.LoadLevel(10);
			}
		}
		// From here on, the buttons sit outside the window check, so they keep drawing when window
		// is 4.
		if (theBrain.starr6 == 3 && GUI.Button(new Rect(370, 30, 70, 70), string.Empty, map6st3))
		{
			theBrain.selectedrace = 6;
			Application.LoadLevel(10);
		}
		// Second row starts back at x 20, 70 units below the first.
		if (theBrain.starr7 == 0 && GUI.Button(new Rect(20, 100, 70, 70), string.Empty, map7st0))
		{
			theBrain.selectedrace = 7;
			Application.LoadLevel(11);
		}
		if (theBrain.starr7 == 3 && GUI.Button(new Rect(20, 100, 70, 70), string.Empty, map7st3))
		{
			theBrain.selectedrace = 7;
			Application.LoadLevel(11);
		}
		if (theBrain.starr8 == 0 && GUI.Button(new Rect(90, 100, 70, 70), string.Empty, map8st0))
		{
			theBrain.selectedrace = 8;
			Application.LoadLevel(12);
		}
		if (theBrain.starr8 == 3 && GUI.Button(new Rect(90, 100, 70, 70), string.Empty, map8st3))
		{
			theBrain.selectedrace = 8;
			Application.LoadLevel(12);
		}
		if (theBrain.starr9 == 0 && GUI.Button(new Rect(160, 100, 70, 70), string.Empty, map9st0))
		{
			theBrain.selectedrace = 9;
			Application.LoadLevel(13);
		}
		if (theBrain.starr9 == 3 && GUI.Button(new Rect(160, 100, 70, 70), string.Empty, map9st3))
		{
			theBrain.selectedrace = 9;
			Application.LoadLevel(13);
		}
		// Track 10's rect is 65 wide instead of 70, leaving a 5-unit gap before track 11 at x 300.
		if (theBrain.starr10 == 0 && GUI.Button(new Rect(230, 100, 65, 70), string.Empty, map10st0))
		{
			theBrain.selectedrace = 10;
			Application.LoadLevel(14);
		}
		if (theBrain.starr10 == 3 && GUI.Button(new Rect(230, 100, 65, 70), string.Empty, map10st3))
		{
			theBrain.selectedrace = 10;
			Application.LoadLevel(14);
		}
		// Scene numbers jump here: track 11 loads scene 21, and tracks 12-16 continue up to scene
		// 26.
		if (theBrain.starr11 == 0 && GUI.Button(new Rect(300, 100, 70, 70), string.Empty, map11st0))
		{
			theBrain.selectedrace = 11;
			Application.LoadLevel(21);
		}
		if (theBrain.starr11 == 3 && GUI.Button(new Rect(300, 100, 70, 70), string.Empty, map11st3))
		{
			theBrain.selectedrace = 11;
			Application.LoadLevel(21);
		}
		if (theBrain.starr12 == 0 && GUI.Button(new Rect(370, 100, 70, 70), string.Empty, map12st0))
		{
			theBrain.selectedrace = 12;
			Application.LoadLevel(22);
		}
		if (theBrain.starr12 == 3 && GUI.Button(new Rect(370, 100, 70, 70), string.Empty, map12st3))
		{
			theBrain.selectedrace = 12;
			Application.LoadLevel(22);
		}
		// Third row at y 170 holds tracks 13-16 only, in the first four columns.
		if (theBrain.starr13 == 0 && GUI.Button(new Rect(20, 170, 70, 70), string.Empty, map13st0))
		{
			theBrain.selectedrace = 13;
			Application.LoadLevel(23);
		}
		if (theBrain.starr13 == 3 && GUI.Button(new Rect(20, 170, 70, 70), string.Empty, map13st3))
		{
			theBrain.selectedrace = 13;
			Application.LoadLevel(23);
		}
		if (theBrain.starr14 == 0 && GUI.Button(new Rect(90, 170, 70, 70), string.Empty, map14st0))
		{
			theBrain.selectedrace = 14;
			Application.LoadLevel(24);
		}
		if (theBrain.starr14 == 3 && GUI.Button(new Rect(90, 170, 70, 70), string.Empty, map14st3))
		{
			theBrain.selectedrace = 14;
			Application.LoadLevel(24);
		}
		if (theBrain.starr15 == 0 && GUI.Button(new Rect(160, 170, 70, 70), string.Empty, map15st0))
		{
			theBrain.selectedrace = 15;
			Application.LoadLevel(25);
		}
		if (theBrain.starr15 == 3 && GUI.Button(new Rect(160, 170, 70, 70), string.Empty, map15st3))
		{
			theBrain.selectedrace = 15;
			Application.LoadLevel(25);
		}
		if (theBrain.starr16 == 0 && GUI.Button(new Rect(230, 170, 70, 70), string.Empty, map16st0))
		{
			theBrain.selectedrace = 16;
			Application.LoadLevel(26);
		}
		if (theBrain.starr16 == 3 && GUI.Button(new Rect(230, 170, 70, 70), string.Empty, map16st3))
		{
			theBrain.selectedrace = 16;
			Application.LoadLevel(26);
		}
		// Back is drawn last and without conditions, at the rect the car menus use for their own
		// back button.
		if (GUI.Button(new Rect(12, 285, 75, 25), string.Empty, back))
		{
			Application.LoadLevel(3);
		}
	}

	/// <summary>
	/// Same per-axis scaling as the other menus. An 800x480 screen gives about 1.667 and 1.5.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 v = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(v.x, v.y, 1f));
	}
}
