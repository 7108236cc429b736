/*
 * Walks the racing game's menus by loading numbered levels and clicking screen points, then checks
 * the brain object that carries the choices between levels. Level "0" is always played first so
 * that the brain exists. Each test then asserts the brain's fields, the loaded level or the logged
 * output.
 */
using UnityEngine;
using Xunit;

// Part 2, the racing game's menus, started from the title (level 0) that holds the brain.
public class MenuTests : Game {

	/// <summary>
	/// The brain is looked up on each use because it is the same object kept across level loads.
	/// </summary>
	static BrainScript Brain { get { return Get<BrainScript>("brain"); } }

	[Fact]
	public void AClickAnywhereOnTheTitleLoadsLevelOne() {
		Play("0", "frame");
		Assert.Equal("0", Level);
		Run("click 1270 700", "frame");
		Assert.Equal("1", Level);
	}

	/// <summary>
	/// The eight buttons sit in two rows of four. Cars 1 to 6 load levels 15 to 20, and cars 7 and
	/// 8 load 32 and 33.
	/// </summary>
	[Theory]
	[InlineData(179, 227, 1, "15")]
	[InlineData(483, 227, 2, "16")]
	[InlineData(787, 227, 3, "17")]
	[InlineData(1088, 227, 4, "18")]
	[InlineData(179, 475, 5, "19")]
	[InlineData(483, 475, 6, "20")]
	[InlineData(787, 475, 7, "32")]
	[InlineData(1088, 475, 8, "33")]
	public void CarButtonsChooseTheCarShowLoadingAndLoadItsLevel(int x, int y, int car, string level) {
		Play("0", "load 1", "click " + x + " " + y);
		// The menu is taken before the frame in which the chosen car's level loads.
		CarSelection menu = Get<CarSelection>("carSelection");
		Run("frame");
		Assert.Equal(car, Brain.selectedPlayerCar);
		Assert.Equal(5, menu.window);
		Assert.Equal(level, Level);
	}

	[Fact]
	public void CarChoiceBackReturnsAndItsButtonsScaleWithTheScreen() {
		// The back button reloads level 1. At a 960 by 640 screen, the click at 200, 250 still
		// lands on car 1's button.
		Play("0", "load 1", "click 130 668", "frame");
		Assert.Contains("level 1", Output);
		Run("screen 960 640", "click 200 250", "frame");
		Assert.Equal(1, Brain.selectedPlayerCar);
	}

	[Theory]
	[InlineData("32", 7)]
	[InlineData("33", 8)]
	public void CarSevenAndEightMenusChooseTheCarOrGoBack(string menu, int car) {
		Play("0", "load " + menu, "click 1100 670", "frame");
		Assert.Equal(car, Brain.selectedPlayerCar);
		Assert.Equal("4", Level);
		Run("load " + menu, "click 130 668", "frame");
		Assert.Equal("3", Level);
	}

	[Fact]
	public void MapOneSetsTheTypeMapTwoOpensTheStoreAndBackReturns() {
		// The first map sets type 1. The second opens a URL, and back returns to level 1.
		Play("0", "load 4", "click 300 300", "frame");
		Assert.Equal(1, Brain.type);
		Assert.Equal("3", Level);
		Run("load 4", "click 900 300", "frame");
		Assert.Contains("open url ", Output);
		Assert.Equal("3", Level);
		Run("load 4", "click 130 668", "frame");
		Assert.Equal("1", Level);
	}

	[Fact]
	public void ARaceButtonChoosesTheRaceAndLoadsItsLevel() {
		Play("0", "load 3", "click 100 100", "frame");
		Assert.Equal(1, Brain.selectedrace);
		Assert.Equal("5", Level);
		Run("load 3", "click 700 450", "frame");
		Assert.Equal(16, Brain.selectedrace);
		Assert.Equal("26", Level);
		Run("load 3", "click 130 668", "frame");
		Assert.Contains("level 3", Output);
	}

	[Theory]
	[InlineData(0, "6")]
	[InlineData(3, "6")]
	[InlineData(1, "3")]
	public void RaceButtonsShowByTheirStars(int stars, string level) {
		// With starr2 at 0 or 3, the same click loads level 6. With 1, it loads level 3.
		Play("0", "load 3", "set brain starr2 " + stars, "click 330 150", "frame");
		Assert.Equal(level, Level);
	}

	[Fact]
	public void TheTrackCreatesTheChosenCarAtItsStart() {
		Play("0", "set brain selectedPlayerCar 3", "load 5");
		Assert.Equal(new Vector3(2, 10.5f, -3), Host.Find("CAR3(Clone)").transform.position);
		Assert.False(Exists("CAR1(Clone)"));
	}

	[Fact]
	public void TheBrainSurvivesLevelLoads() {
		Play("0", "click 1 1", "frame");
		Assert.Equal("1", Level);
		Assert.NotNull(Brain);
		Assert.False(Exists("start"));
	}

	[Fact]
	public void ACarFallenBelowNineIsPutBackUpright() {
		// A car at a height of exactly 9 is left alone. Just below 9, it returns to 0, 10, 0 with
		// no rotation.
		Play("0", "set brain selectedPlayerCar 1", "load 5", "set CAR1(Clone) position 5 9 5", "frame");
		Transform car = Host.Find("CAR1(Clone)").transform;
		Assert.Equal(new Vector3(5, 9, 5), car.position);
		car.rotation = Quaternion.Euler(30, 60, 10);
		Run("set CAR1(Clone) position 5 8.9 5", "frame");
		Assert.Equal(new Vector3(0, 10, 0), car.position);
		Assert.Equal(Quaternion.identity, car.rotation);
	}
}
