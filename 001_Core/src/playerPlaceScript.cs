using UnityEngine;

/// <summary>
/// The player's place in the derby; CarControl moves it up one each time a bot dies.
/// </summary>
public class playerPlaceScript : MonoBehaviour {

	public int place = 0;
}
