// The example host's scenes: builds each level's objects in code, as Unity's scene files would,
// with the values the inspector would hold. Objects are named after the script fields they fill.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Keys are level names; numbered keys match LoadLevel(int), which loads the index as its
	/// string, so load 4 builds the map selection scene.
	/// </summary>
	public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> {
		{ "garage", Garage },
		{ "choseTrack", () => Fill(Add<choseMapScript>("choseMap"), "footerUp", "footerBottom", "scene1", "scene2", "scene3", "scene4", "buttonBack", "mainTexture") },
		{ "loading", Derby },
		{ "0", Title },
		{ "1", () => Add<CarSelection>("carSelection") },
		{ "32", () => Add<CarSelectSevenMenu>("carSelectSeven") },
		{ "33", () => Add<CarSelectEightMenu>("carSelectEight") },
		{ "4", () => Add<MapSelectionMenu>("mapSelection") },
		{ "3", () => Add<MapChanger>("mapChanger") },
	};

	static Scenes() {
		// Range(5, 10) gives levels 5 to 14 and Range(21, 6) gives 21 to 26, all built as a track;
		// Add throws on a key already in the table.
		foreach (int race in Enumerable.Range(5, 10).Concat(Enumerable.Range(21, 6))) builders.Add(race.ToString(), Track);
	}

	static T Add<T>(string name) where T : Component, new() {
		// The new object joins the live list, so the host wakes and updates its scripts.
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Taken off the live list, a prefab gets no messages and FindObjectOfType skips it, yet
	/// Instantiate can still copy it into the scene.
	/// </summary>
	static GameObject Prefab(string name) {
		GameObject prefab = new GameObject(name);
		GameObject.live.Remove(prefab);
		return prefab;
	}

	// Gives each named field of the script an object of that name, at the viewport's centre,
	// carrying the field's component (the object itself for a GameObject field).
	static void Fill(Component script, params string[] fields) {
		// Each name must be a public field of the script; otherwise GetField gives null and the
		// loop throws.
		foreach (string name in fields) {
			FieldInfo field = script.GetType().GetField(name);
			GameObject g = new GameObject(name);
			// (0.5, 0.5) is the viewport's centre in GUITexture placement.
			g.transform.position = new Vector3(0.5f, 0.5f, 0);
			field.SetValue(script, field.FieldType == typeof(GameObject) ? g : g.AddComponent(field.FieldType));
		}
	}

	static void Garage() {
		changeCarScript garage = Add<changeCarScript>("garage");
		garage.cars = Enumerable.Range(0, 6).Select(i => new GameObject("car" + i)).ToArray();
		Fill(garage, "buttonLeft", "buttonRight", "buttonPrev", "buttonNext", "footerUp", "footerBottom", "money", "lockedText", "neededMoneyText", "playerMoneyGUIText");
		// Fill gives a GameObject field a bare object, so its TextMesh is added separately.
		garage.neededMoneyText.AddComponent<TextMesh>();
	}

	static void Derby() {
		string[] hud = { "buttonUp", "healthBarColor", "buttonDown", "buttonLeft", "buttonRight", "healthBar", "buttonPause", "pausedMenu", "pauseExitButton", "pausePlayButton" };
		GameObject place = new GameObject("playerPlace");
		// The place starts at 3, equal to the number of cars built below.
		place.AddComponent<playerPlaceScript>().place = 3;
		GameObject sparks = Prefab("sparks");
		sparks.AddComponent<destroySkidmark>();
		AudioClip[] clips = { new AudioClip { name = "crash1" }, new AudioClip { name = "crash2" } };
		CarControl[] cars = new CarControl[3];
		for (int i = 0; i < cars.Length; i++) {
			string name = "car" + i;
			CarControl car = cars[i] = Add<CarControl>(name);
			// Example: car0 stands at (-10, 0, 0), car1 at (0, 0, 20), car2 at (10, 0, 20).
			car.transform.position = new Vector3(i * 10 - 10, 0, i == 0 ? 0 : 20);
			car.gameObject.AddComponent<Rigidbody>().mass = 1500;
			car.gameObject.AddComponent<AudioSource>();
			car.gameObject.AddComponent<Collider>();
			car.carIndex = i;
			car.gearRatio = new float[] { 4.2f, 2.6f, 1.8f, 1.3f, 1f };
			car.playerPlace = place;
			car.sparks = sparks;
			// Only car0 gets new HUD objects; the others copy car0's references by reflection, so
			// all three cars share one HUD.
			if (i == 0) Fill(car, hud);
			else foreach (string field in hud) typeof(CarControl).GetField(field).SetValue(car, typeof(CarControl).GetField(field).GetValue(cars[0]));
			car.wColAll = Wheels(name);
			// Wheels 0 and 1 steer and 2 and 3 drive; both arrays share objects with wColAll.
			car.wColSteer = new[] { car.wColAll[0], car.wColAll[1] };
			car.wColDrive = new[] { car.wColAll[2], car.wColAll[3] };
			car.COM = new GameObject(name + ".COM").transform;
			car.COM.localPosition = new Vector3(0, -0.5f, 0);
			car.PoV = new GameObject(name + ".PoV").transform;
			car.fire = new GameObject(name + ".fire");
			car.fire.SetActive(false);
			car.smoke = new GameObject(name + ".smoke");
			car.smoke.SetActive(false);
			waterSplashScript splash = car.gameObject.AddComponent<waterSplashScript>();
			splash.car = car.gameObject;
			splash.SplashPrefab = new GameObject(name + ".splash");
			splash.SplashPrefab.AddComponent<ParticleEmitter>();
			car.gameObject.AddComponent<crashSounds>().sounds = clips;
		}
		// Runs after the loop, once all three cars exist: each car's targets are the other two.
		foreach (CarControl car in cars) car.target = cars.Where(other => other != car).Select(other => other.gameObject).ToArray();
		GameObject[] carObjects = cars.Select(car => car.gameObject).ToArray();

		selectCarScript select = Add<selectCarScript>("selectCar");
		select.cars = carObjects;
		// One object carries the main camera, followTargetCar aimed at car0, setTargetCar and
		// cameraControl; the second and mini-map cameras start disabled.
		select.camera = Add<Camera>("mainCamera");
		GameObject main = select.camera.gameObject;
		main.AddComponent<followTargetCar>().target = cars[0].transform;
		main.AddComponent<setTargetCar>().cars = carObjects;
		Camera second = Add<Camera>("camera2");
		second.enabled = false;
		main.AddComponent<cameraControl>().cameras = new[] { main, second.gameObject };
		Camera miniMap = Add<Camera>("miniMapCamera");
		miniMap.enabled = false;
		miniMap.gameObject.AddComponent<miniMapCameraControl>();

		TrailerControl trailer = Add<TrailerControl>("trailer");
		trailer.transform.position = new Vector3(0, 0, -20);
		trailer.gameObject.AddComponent<Rigidbody>();
		trailer.wColAll = Wheels("trailer");
		trailer.support = new GameObject("trailer.support");
		trailer.supportLength = 0.5f;
		trailer.COM = new GameObject("trailer.COM").transform;
		Add<Collider>("waterTile");
		Add<Collider>("mudTile");
	}

	static WheelCollider[] Wheels(string owner) {
		// Four wheel colliders of radius 0.4, named owner.wheel0 to owner.wheel3, each its own
		// live object.
		return Enumerable.Range(0, 4).Select(i => {
			WheelCollider wheel = Add<WheelCollider>(owner + ".wheel" + i);
			wheel.radius = 0.4f;
			return wheel;
		}).ToArray();
	}

	static void Title() {
		Add<start>("start");
		Add<BrainScript>("brain").gameObject.AddComponent<dontDestroy>();
	}

	static void Track() {
		RacingTrack track = Add<RacingTrack>("track");
		// CAR1 to CAR8 are prefabs set into RacingTrack's fields of the same names by reflection;
		// each carries a GroundResetter.
		for (int i = 1; i <= 8; i++) {
			GameObject car = Prefab("CAR" + i);
			car.AddComponent<GroundResetter>();
			typeof(RacingTrack).GetField("CAR" + i).SetValue(track, car.transform);
		}
		track.xpos1 = 2;
		track.ypos1 = 10.5f;
		track.zpos1 = -3;
	}
}
