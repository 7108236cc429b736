using UnityEngine;

public class crashSounds : MonoBehaviour {
	public AudioClip[] sounds;
	public Collider collider;
	public Collision coll;
	public string name;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.name != "waterTile") {
			// Any trigger except waterTile plays a random clip. The int Range excludes the max, so
			// every clip can play. sounds must be non-empty.
			AudioSource.PlayClipAtPoint(sounds[Random.Range(0, sounds.Length)], transform.position);
		}
	}

}
