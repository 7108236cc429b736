/*
 * Drives the derby game's garage, track-choice and arena levels through command lines, and checks
 * the saved preferences, the GUI and the car, wheel, camera and trailer state that each scene
 * produces. Each test starts a level with Play, then feeds further commands with Run. Each "frame"
 * command steps the game, and "frame N" steps it N times. Values read after a run are compared
 * against numbers that the test itself derives from its inputs.
 */
using UnityEngine;
using Xunit;

// Part 1, the derby game: garage, track choice and the arena ("loading").
public class CoreTests : Game {

	[Fact]
	public void GarageUnlocksCarsByMoneyAndShowsOnlyTheChosenOne() {
		// Money of 2500 is above the 1000 and 2000 prices, so the first three cars are marked "1".
		// Only car0, the default index, is shown.
		Play("garage", "pref playerMoney 2500", "frame");
		Assert.Equal("111000", PlayerPrefs.GetString("lockedCars"));
		Assert.Equal("2500", Get<GUIText>("playerMoneyGUIText").text);
		Assert.True(Host.Find("car0").activeSelf);
		Assert.False(Host.Find("car1").activeSelf);
	}

	/// <summary>
	/// Each threshold is strict: exactly 1000 opens nothing beyond car0, while 1001 opens car1. A
	/// stored string with car1 alone and no money comes back as only car0. The stored value is
	/// quoted in the command.
	/// </summary>
	[Theory]
	[InlineData(1000, "", "100000")]
	[InlineData(1001, "", "110000")]
	[InlineData(3501, "", "111100")]
	[InlineData(5001, "", "111110")]
	[InlineData(8001, "", "111111")]
	[InlineData(0, "\"010000\"", "100000")]
	public void GarageThresholdsAreStrictAndASecondCarAloneIsReset(int money, string stored, string unlocked) {
		Play("garage", "pref playerMoney " + money, "pref lockedCars " + stored, "frame");
		Assert.Equal(unlocked, Get<changeCarScript>("garage").lockedCars);
	}

	[Fact]
	public void GarageStepsWithWrapAroundShowsPricesAndTurnsTheCar() {
		// Three frames leave the car at a yaw of 3 degrees, one degree per frame.
		Play("garage", "frame 3");
		Assert.Equal(3f, Host.Find("car0").transform.eulerAngles.y, 3);
		// Stepping left from car0 wraps to car5, whose 8000 price is shown with the locked label.
		Run("key LeftArrow", "frame");
		Assert.True(Host.Find("car5").activeSelf);
		Assert.True(Host.Find("lockedText").activeSelf);
		Assert.Equal("Price: 8000$", Get<TextMesh>("neededMoneyText").text);
		// A touch on the right half steps forward from car5 and wraps back to car0, which needs no
		// price. A touch at the far left then wraps back to car5.
		Run("touch 1200 400", "frame");
		Assert.Equal(0, Get<changeCarScript>("garage").carIndex);
		Assert.False(Host.Find("lockedText").activeSelf);
		Assert.Equal("", Get<TextMesh>("neededMoneyText").text);
		Run("touch 80 400", "frame");
		Assert.Equal(5, Get<changeCarScript>("garage").carIndex);
	}

	[Theory]
	[InlineData(1, "Price: 1000$")]
	[InlineData(2, "Price: 2000$")]
	[InlineData(3, "Price: 3500$")]
	[InlineData(4, "Price: 5000$")]
	public void GaragePricesFollowTheCar(int car, string price) {
		Play("garage", "set garage carIndex " + car, "frame");
		Assert.Equal(price, Get<TextMesh>("neededMoneyText").text);
	}

	[Fact]
	public void GarageNextSavesAnUnlockedCarAndLoadsTrackChoice() {
		// With car0 unlocked, the next button saves the index and moves on.
		Play("garage", "frame", "touch 1150 90", "frame");
		Assert.Equal("choseTrack", Level);
		Assert.True(PlayerPrefs.HasKey("carIndex"));
		Assert.Equal(0, PlayerPrefs.GetInt("carIndex"));
	}

	[Fact]
	public void GarageNextOnALockedCarDoesNothingAndPrevLoadsMainMenu() {
		// Car1 is still locked with no money, so next neither saves a carIndex nor leaves the
		// garage.
		Play("garage", "key RightArrow", "frame", "touch 1150 90", "frame");
		Assert.Equal("garage", Level);
		Assert.False(PlayerPrefs.HasKey("carIndex"));
		Run("touch 100 90", "frame");
		Assert.Equal("mainMenu", Level);
	}

	/// <summary>
	/// The first three tiles save locations 0 to 2. The tile at 900, 250 does nothing, and the
	/// corner touch goes back to the garage. The value -1 is this test's marker for an unsaved
	/// location.
	/// </summary>
	[Theory]
	[InlineData(420, 500, "loading", 0)]
	[InlineData(900, 500, "loading", 1)]
	[InlineData(420, 250, "loading", 2)]
	[InlineData(900, 250, "choseTrack", -1)]
	[InlineData(80, 80, "garage", -1)]
	public void TrackTilesSaveTheLocationAndLoad(int x, int y, string level, int location) {
		Play("choseTrack", "frame", "touch " + x + " " + y, "frame");
		Assert.Equal(level, Level);
		Assert.Equal(location, PlayerPrefs.HasKey("locationIndex") ? PlayerPrefs.GetInt("locationIndex") : -1);
	}

	[Fact]
	public void TheSavedCarIsTheHumanAndTheAxesDriveIt() {
		// Car1 becomes the human car because of the saved carIndex. The on-screen up button is
		// drawn at 256 wide. The front wheel's angle mirrors steer for a left axis. Each of the
		// two drive wheels gets half of the engine torque times 4.2, and no brake is applied while
		// the car drives forward.
		Play("loading", "pref carIndex 1", "axis Vertical 1", "axis Horizontal -1", "frame 2");
		CarControl car = Get<CarControl>("car1");
		Assert.True(car.human);
		Assert.False(Get<CarControl>("car0").human);
		Assert.Equal(256f, Get<GUITexture>("buttonUp").pixelInset.width);
		Assert.Equal(-car.steer, Get<WheelCollider>("car1.wheel0").steerAngle);
		Assert.Equal(car.engineTorque * 4.2f / 2, Get<WheelCollider>("car1.wheel2").motorTorque);
		Assert.Equal(0f, Get<WheelCollider>("car1.wheel3").brakeTorque);
	}

	/// <summary>
	/// On Android the touch zones override the Vertical axis of 1: x 100 and 400 steer left and
	/// right, and x 1100 at y 100 or 400 brakes or accelerates. With no saved carIndex, car0 is the
	/// one driven.
	/// </summary>
	[Theory]
	[InlineData(100, 100, -1, 0)]
	[InlineData(400, 100, 1, 0)]
	[InlineData(1100, 100, 0, -1)]
	[InlineData(1100, 400, 0, 1)]
	public void OnAndroidTouchZonesDriveTheFirstCarWhenNoneWasSaved(int x, int y, float steer, float torque) {
		Play("loading", "platform Android", "axis Vertical 1", "frame", "touch " + x + " " + y, "frame");
		CarControl car = Get<CarControl>("car0");
		Assert.Equal(steer, car.inputSteer);
		Assert.Equal(torque, car.inputTorque);
	}

	[Fact]
	public void EngineRpmComesFromTheDriveWheelsAndSetsTorqueAndPitch() {
		// The drive wheels average 500 rpm, and 500 times the same 4.2 factor gives the expected
		// 2100 engine rpm.
		Play("loading", "set car0.wheel2 rpm 400", "set car0.wheel3 rpm 600", "frame");
		CarControl car = Get<CarControl>("car0");
		Assert.Equal(2100f, car.engineRPM, 2);
		Assert.Equal(250f * 1400 / 4300 + 250, car.engineTorque, 2);
		Assert.Equal(0.42f, Get<AudioSource>("car0").pitch, 3);
	}

	[Fact]
	public void GearboxShiftsUpAboveMaxAndDownBelowMinOnlyAfterTheDelay() {
		// The wheels at 1500 rpm give 6300 engine rpm with the 4.2 factor, which shifts up to gear
		// 1. At 100 rpm the engine drops to 420, yet the gear holds through 10 frames and only
		// falls after 45 more.
		Play("loading", "set car0.wheel2 rpm 1500", "set car0.wheel3 rpm 1500", "frame");
		CarControl car = Get<CarControl>("car0");
		Assert.Equal(1, car.currentGear);
		Run("set car0.wheel2 rpm 100", "set car0.wheel3 rpm 100", "frame 10");
		Assert.Equal(1, car.currentGear);
		Run("frame 45");
		Assert.Equal(0, car.currentGear);
	}

	[Fact]
	public void SteeringFallsWithSpeedAndGripFollowsSliding() {
		Play("loading", "set car0.wheel2 rpm 500", "set car0.wheel3 rpm 500", "set car0 velocity 10 0 5", "frame");
		// At 500 rpm and a 0.4 radius, the wheel speed is 500 × 2 × 3.14 × 0.4 × 60 / 1000 ≈
		// 75.36. Dividing by 3 gives 25.12, which leaves 40 − 25.12 ≈ 14.88 degrees of steer.
		Assert.Equal(40 - 500 * 0.4f * 2 * 3.14f * 60 / 1000 / 3, Get<CarControl>("car0").steer, 3);
		WheelCollider wheel = Get<WheelCollider>("car0.wheel0");
		Assert.Equal(200f, wheel.sidewaysFriction.extremumValue);
		Assert.Equal(225f, wheel.forwardFriction.extremumValue);
	}

	[Fact]
	public void AStillCarHoldsFastAndSteeringStopsAtMinSteer() {
		// A car standing still gets its highest grip on both friction curves.
		Play("loading", "frame");
		WheelCollider wheel = Get<WheelCollider>("car0.wheel2");
		Assert.Equal(1500f, wheel.sidewaysFriction.extremumValue);
		Assert.Equal(2500f, wheel.forwardFriction.extremumValue);
		// At 1000 rpm the same formula gives 40 − 50.24, which is negative, so steer is held at
		// 10.
		Run("set car0.wheel2 rpm 1000", "set car0.wheel3 rpm 1000", "frame");
		Assert.Equal(10f, Get<CarControl>("car0").steer);
	}

	[Fact]
	public void HitsCostHitPointsAndADeadCarBrakesAndStops() {
		// The last three hit arguments are the contact point, where the sparks appear. A force of
		// 10 at that height costs car1 10 of its 100 points.
		Play("loading", "frame", "hit car1 10 0 0 21", "hit car0 10 -10 0 1", "frame");
		CarControl car = Get<CarControl>("car1");
		Assert.Equal(90f, car.hitPoints);
		Assert.Equal(new Vector3(0, 0, 21), Host.Find("sparks(Clone)").transform.position);
		Assert.Equal(20f, Get<GUITexture>("healthBarColor").pixelInset.width);
		Assert.False(Host.Find("car1.smoke").activeSelf);
		// Smoke shows at 10 hit points. Below zero the car dies: smoke gives way to fire, torque
		// is cut, every wheel brakes at 5000, and the player's place improves to 2.
		Run("set car1 hitPoints 10", "frame");
		Assert.True(Host.Find("car1.smoke").activeSelf);
		Run("set car1 hitPoints -5", "frame 2");
		Assert.False(Host.Find("car1.smoke").activeSelf);
		Assert.False(car.isAlife);
		Assert.True(Host.Find("car1.fire").activeSelf);
		Assert.Equal(0f, car.inputTorque);
		Assert.All(car.wColAll, wheel => Assert.Equal(5000f, wheel.brakeTorque));
		Assert.Equal(2, Get<playerPlaceScript>("playerPlace").place);
	}

	/// <summary>
	/// A force of 2, or a contact point 0.5 below the centre, leaves hit points at 100 and makes no
	/// sparks.
	/// </summary>
	[Theory]
	[InlineData("hit car1 2 0 0 21")]
	[InlineData("hit car1 10 0 -0.5 21")]
	public void SoftOrLowHitsCostNothing(string hit) {
		Play("loading", "frame", hit, "frame");
		Assert.Equal(100f, Get<CarControl>("car1").hitPoints);
		Assert.False(Exists("sparks(Clone)"));
	}

	[Fact]
	public void ADyingBotMovesThePlayerUpOnceAndTheDyingPlayerDoesNot() {
		// The place is checked after three frames so that a dead bot counting more than once would
		// show. The player's own death afterwards leaves the place at 2.
		Play("loading", "frame", "set car1 hitPoints -5", "frame 3", "set car0 hitPoints -5", "frame");
		Assert.Equal(2, Get<playerPlaceScript>("playerPlace").place);
	}

	[Fact]
	public void EscapePausesAndResumes() {
		// Pausing stops time, shows the 640-wide menu and hides the drive buttons. A second Escape
		// restores all three.
		Play("loading", "frame", "key Escape", "frame");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(640f, Get<GUITexture>("pausedMenu").pixelInset.width);
		Assert.Equal(0f, Get<GUITexture>("buttonUp").pixelInset.width);
		Run("key Escape", "frame");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Get<GUITexture>("pausedMenu").pixelInset.width);
		Assert.Equal(256f, Get<GUITexture>("buttonUp").pixelInset.width);
	}

	[Fact]
	public void OnAndroidThePauseButtonsPauseResumeAndExitWithAnAd() {
		// On Android the top-right touch pauses. The touch at 450 resumes in the same level, and
		// the touch at 830 shows an interstitial ad before the garage loads.
		Play("loading", "platform Android", "frame", "touch 1230 670 Stationary", "frame");
		Assert.Equal(0f, Time.timeScale);
		Run("touch 450 115 Stationary", "frame");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("loading", Level);
		Run("touch 1230 670 Stationary", "frame", "touch 830 115 Stationary", "frame");
		Assert.Contains("ad: interstitial shown", Output);
		Assert.Equal("garage", Level);
	}

	[Fact]
	public void ABotSteersAtItsTargetAndDrives() {
		// -10 / √500 is a sideways offset of 10 over a distance whose squares sum to 500, for
		// example 10 across and 20 along. The front wheel's angle is that input times the
		// 40-degree steer of a still car.
		Play("loading", "frame 2");
		CarControl bot = Get<CarControl>("car1");
		Assert.Equal(-10 / Mathf.Sqrt(500), bot.inputSteer, 4);
		Assert.Equal(1f, bot.inputTorque);
		Assert.Equal(40 * bot.inputSteer, Get<WheelCollider>("car1.wheel0").steerAngle, 3);
	}

	[Fact]
	public void InTheDerbyABotReachingItsTargetPicksALiveCar() {
		// Car1 is placed next to the dead car0, so it needs a new target. The target it picks lies
		// to its right.
		Play("loading", "set car0 hitPoints -5", "set car1 position -10 0 3", "frame 5");
		Assert.True(Get<CarControl>("car1").inputSteer > 0.5f);
	}

	[Fact]
	public void AStuckBotReversesForRearCountSeconds() {
		// With both counters at 0.1, a still bot starts reversing within 8 frames and stops
		// reversing 6 frames later.
		Play("loading", "set car1 stopCount 0.1", "set car1 rearCount 0.1", "frame 8");
		CarControl bot = Get<CarControl>("car1");
		Assert.True(bot.isRear);
		Assert.Equal(-1f, bot.inputTorque);
		Run("frame 6");
		Assert.False(bot.isRear);
	}

	[Fact]
	public void OnWaypointsABotFollowsThemInOrderAndCountsLaps() {
		// lap is static, so the test compares against its value before the run and not against a
		// fixed number.
		Play("loading", "set car1 randomTargets false", "set car1 position -10 0 0.5", "frame 2");
		Assert.True(Get<CarControl>("car1").inputSteer > 0.5f);
		int lap = CarControl.lap;
		Run("set car1 position 10 0 20.5", "frame");
		Assert.Equal(lap + 1, CarControl.lap);
	}

	[Fact]
	public void TheCameraFollowsTheSavedCarFromBehindAndLooksAtIt() {
		// The camera sits 4 behind car2 and 0.06 above it. The 0.06 height gives a pitch of
		// asin(0.06 / 4.00045), and 4.00045 is √(16 + 0.0036), the distance to the car.
		Play("loading", "pref carIndex 2", "frame");
		Transform camera = Host.Find("mainCamera").transform;
		Assert.Same(Host.Find("car2").transform, Get<followTargetCar>("mainCamera").target);
		Assert.Equal(10f, camera.position.x, 3);
		Assert.Equal(0.06f, camera.position.y, 3);
		Assert.Equal(16f, camera.position.z, 3);
		Assert.Equal(0f, camera.eulerAngles.y, 3);
		Assert.Equal(Mathf.Abs((float)System.Math.Asin(0.06 / 4.00045) * 57.29578f), camera.eulerAngles.x, 2);
		// After the car turns to 90, the camera's yaw is only partway there after 10 frames. After
		// 200 more it reaches 90 and sits 4 behind on x.
		Run("set car2 eulerAngles 0 90 0", "frame 10");
		float yaw = camera.eulerAngles.y;
		Assert.InRange(yaw, 1f, 89f);
		Run("frame 200");
		Assert.True(camera.eulerAngles.y > yaw);
		Assert.Equal(90f, camera.eulerAngles.y, 0);
		Assert.Equal(6f, camera.position.x, 2);
		Assert.Equal(20f, camera.position.z, 2);
	}

	[Theory]
	[InlineData(false, "car0")]
	[InlineData(true, "car2")]
	public void SelectCarScriptTargetsTheSavedCar(bool saved, string car) {
		Play("loading", "set selectCar carIndex 1", saved ? "pref carIndex 2" : "status");
		// setTargetCar is turned off so that only selectCar sets the target. selectCar follows the
		// saved index, or car0 when none is saved, and ignores its own carIndex of 1.
		Get<setTargetCar>("mainCamera").enabled = false;
		Run("frame");
		Assert.Same(Host.Find(car).transform, Get<followTargetCar>("mainCamera").target);
	}

	[Fact]
	public void CKeySwitchesCamerasWithWrapAround() {
		// With two cameras, a second C wraps back to the main one.
		Play("loading", "frame", "key C", "frame");
		Assert.False(Get<Camera>("mainCamera").enabled);
		Assert.True(Get<Camera>("camera2").enabled);
		Run("key C", "frame");
		Assert.True(Get<Camera>("mainCamera").enabled);
		Assert.False(Get<Camera>("camera2").enabled);
	}

	[Fact]
	public void MiniMapIsACentredSquareThatMShowsAndPauses() {
		// The map fills a 700-pixel square while time is stopped, and a second M hides it and
		// restarts time.
		Play("loading", "frame", "key M", "frame");
		Camera map = Get<Camera>("miniMapCamera");
		Assert.Equal(new Rect(280, 10, 700, 700), map.pixelRect);
		Assert.True(map.enabled);
		Assert.Equal(0f, Time.timeScale);
		Run("key M", "frame");
		Assert.False(map.enabled);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void WaterSplashesAMovingCarAndDragsIt() {
		// Only a car that has moved gets the splash sound and particles. Staying in water adds a
		// drag of 0.2, and leaving clears both the drag and the splash.
		Play("loading", "frame 2", "set car0 position -10 0 1", "frame", "trigger car0 waterTile enter");
		Assert.Contains("sound from car0", Output);
		Assert.Equal(50f, Get<ParticleEmitter>("car0.splash").maxSize, 3);
		Run("trigger car0 waterTile stay");
		Assert.Equal(0.2f, Get<Rigidbody>("car0").drag);
		Run("trigger car0 waterTile exit");
		Assert.Equal(0f, Get<Rigidbody>("car0").drag);
		Assert.Equal(0f, Get<ParticleEmitter>("car0.splash").maxSize);
	}

	[Fact]
	public void AStillCarMakesNoSplashAndMudDragsMore() {
		// Car0 has not moved, so entering the water makes no sound. Mud adds a drag of 0.5.
		Play("loading", "frame 2", "trigger car0 waterTile enter");
		Assert.DoesNotContain("sound", Output);
		Run("trigger car0 mudTile stay");
		Assert.Equal(0.5f, Get<Rigidbody>("car0").drag);
		Run("trigger car0 mudTile exit");
		Assert.Equal(0f, Get<Rigidbody>("car0").drag);
	}

	[Fact]
	public void AnyTriggerButWaterPlaysACrashSoundAtTheCar() {
		// Car0 entering mud at -10, 0, 0 plays one of the two crash sounds there. Car1 entering
		// water at 0, 0, 20 plays none.
		Play("loading", "frame", "trigger car0 mudTile enter", "trigger car1 waterTile enter");
		Assert.Matches(@"sound crash[12] at \(-10, 0, 0\)", Output);
		Assert.DoesNotMatch(@"sound crash[12] at \(0, 0, 20\)", Output);
	}

	[Fact]
	public void SparksRemoveThemselvesAfterLifeTime() {
		// The sparks still exist after 45 frames and are gone 10 frames later.
		Play("loading", "frame", "hit car1 10 0 0 21", "frame 45");
		Assert.True(Exists("sparks(Clone)"));
		Run("frame 10");
		Assert.False(Exists("sparks(Clone)"));
	}

	[Fact]
	public void TrailerWeighsItsCargoBrakesWhenHitchedAndMovesItsLeg() {
		// A cargo of 2000 gives a mass of 10000. An unhitched trailer ignores the axis and holds a
		// light brake of 50.
		Play("loading", "set trailer cargoMass 2000", "axis Vertical -1", "frame 10");
		TrailerControl trailer = Get<TrailerControl>("trailer");
		Transform support = Host.Find("trailer.support").transform;
		Assert.Equal(10000f, Get<Rigidbody>("trailer").mass);
		Assert.Equal(-0.1f, support.localPosition.y, 3);
		Assert.Equal(0f, trailer.inputTorque);
		Assert.Equal(50f, Get<WheelCollider>("trailer.wheel1").brakeTorque);
		// Once hitched, the trailer follows the reverse axis and brakes at 5000. Its support rises
		// by about 0.01 per frame.
		Run("set trailer isConnected true", "set trailer.wheel0 rpm 50", "frame 3");
		Assert.Equal(-1f, trailer.inputTorque);
		Assert.Equal(5000f, Get<WheelCollider>("trailer.wheel1").brakeTorque);
		Assert.Equal(-0.07f, support.localPosition.y, 3);
		// At 50 rpm the speed is 7.536, and 2500 / 7.536 ≈ 331.7 is the side grip. At 200 rpm the
		// quotient is about 82.9, but the grip stays at 300.
		Assert.Equal(2500 / (50 * 0.4f * 2 * 3.14f * 60 / 1000), Get<WheelCollider>("trailer.wheel2").sidewaysFriction.extremumValue, 2);
		Run("set trailer.wheel0 rpm 200", "frame");
		Assert.Equal(300f, Get<WheelCollider>("trailer.wheel2").sidewaysFriction.extremumValue);
	}
}
