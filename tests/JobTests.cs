/*
 * Drives the game through Host.Start and Host.Run and checks the printed scene switches, object
 * states, saved prefs and ad counts. The constructor resets the engine and Play starts the host on
 * its first call, so each test begins at Menu with nothing saved or bought. Game statics such as
 * JControlledCar.timeseconds and SelectCar.clickCount survive Reset, so tests that read them set
 * them first.
 */
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the game through the start program, from a fresh install.
public class JobTests
{
	const string noads = "com.fortune.brains.airport.bus.noads";
	/// <summary>
	/// Cleared mid-test so the next Play starts the host again.
	/// </summary>
	bool started;

	public JobTests() { Engine.Reset(); }

	string Play(params string[] commands)
	{
		// A fresh writer per call, so each result holds only that call's output.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		if (!started) Host.Start();
		started = true;
		foreach (string command in commands) Host.Run(command);
		return output.ToString();
	}

	[Theory]
	[InlineData("Menu", "playbtn", "scene: Loading\nscene: TruckSelection")]
	[InlineData("Menu", "settingsbtn", "scene: settingsnew")]
	[InlineData("Menu", "storebtn", "scene: Store")]
	[InlineData("Menu", "moregamesbtn", "MORE GAMES")]
	[InlineData("Store", "homebtn", "scene: Menu")]
	public void ButtonActsByItsNameAfterTheFade(string scene, string button, string result)
	{
		Play("load " + scene);
		// Absent after the tap and 0.2 s, present 0.2 s later.
		Assert.DoesNotContain(result, Play("tap " + button, "wait 0.2"));
		Assert.Contains(result, Play("wait 0.2"));
	}

	[Theory]
	[InlineData("noads", noads, "NoAdsBuy = 1\n")]
	[InlineData("unlockall", "com.fortune.brains.airport.bus.unlockallbuses",
		"Bus2unlocked = true\nBus3unlocked = true\nBus4unlocked = true\nBus5unlocked = true\nBusesunlocked = true\n")]
	[InlineData("unlockall2", "com.fortune.brains.airport.bus.unlockbusesandleveles",
		"Bus2unlocked = true\nBus3unlocked = true\nBus4unlocked = true\nBus5unlocked = true\nLevelsUnlocked = 25\n")]
	public void ProductGrantsItsUnlocksBoughtOrRestoredAtStart(string button, string product, string grants)
	{
		Play("load Store");
		GoogleIAB.markOwned(product);
		Assert.EndsWith("\n" + grants, Play("tap " + button, "wait 0.5", "prefs"));
		// A fresh install with the product still owned gets the same grants at start, without a
		// tap.
		Engine.Reset();
		started = false;
		GoogleIAB.markOwned(product);
		Assert.EndsWith("\n" + grants, Play("prefs"));
	}

	[Fact]
	public void UnpaidPurchaseGrantsNothingAndAsksTheInventoryAgain()
	{
		string output = Play("load Store", "tap unlockall2", "wait 0.5", "prefs");
		// The line appears twice, and no " = " means no pref was saved.
		Assert.Equal(2, output.Split("total purchases: 0").Length - 1);
		Assert.DoesNotContain(" = ", output);
	}

	[Fact]
	public void AdShowsASecondAfterLevelcompleteAndAsLevelselectionOpens()
	{
		Play("load Levelcomplete", "wait 0.9");
		// Show counts only once Initialize has run, so this also checks initialization.
		Assert.Equal(0, Advertisement.shown);
		Play("wait 0.2");
		Assert.Equal(1, Advertisement.shown);
		Play("load LEVELSELECTION");
		Assert.Equal(2, Advertisement.shown);
	}

	[Fact]
	public void NoAdOnceNoAdsIsOwned()
	{
		// Marked before Host.Start, so start-up already sees it owned.
		GoogleIAB.markOwned(noads);
		Play("load Levelcomplete", "wait 1.5", "load LEVELSELECTION");
		Assert.Equal(0, Advertisement.shown);
	}

	[Fact]
	public void LevelcompleteScoresUnlocksAndNextLoadsTheNextLevel()
	{
		PlayerPrefs.SetInt(gameEnum.Score, 300);
		// LEVEL3's Awake sets currentlevel and its Updates sum 150 s, which earn 200 over the
		// preset 300: total 500, LevelsUnlocked 4.
		string output = Play("load LEVEL3", "wait 150", "load Levelcomplete", "show homebtn", "wait 1.2", "show homebtn",
			"show scoretxt", "show totalscoretxt", "show star3", "prefs", "tap lcnextbtn", "wait 1", "tap bus1", "wait 0.1");
		Assert.Contains("homebtn: active True, position (-15.0, 0.0, 0.0)\n", output);
		Assert.Contains("homebtn: active True, position (0.0, 0.0, 0.0)\n", output);
		Assert.Contains("text 200\ntotalscoretxt: active True, position (0.0, 0.0, 0.0), text 500\nstar3: active False", output);
		Assert.Contains("LevelsUnlocked = 4\nScore = 500\n", output);
		// bus1 then starts LEVEL4, the level after the completed one.
		Assert.EndsWith("kkk going to other page222\nscene: LEVEL4\n", output);
	}

	/// <summary>
	/// 100 s still earns 500 and three stars, 180 s 200 and two, 180.5 s 100 and one.
	/// </summary>
	[Theory]
	[InlineData(100f, "500", 3)]
	[InlineData(180f, "200", 2)]
	[InlineData(180.5f, "100", 1)]
	public void LevelcompleteRatesTheSecondsPlayed(float seconds, string score, int stars)
	{
		JControlledCar.currentlevel = 1;
		JControlledCar.timeseconds = seconds;
		string output = Play("load Levelcomplete", "show scoretxt", "show star2", "show star3");
		Assert.Contains("text " + score + "\n", output);
		Assert.Contains("star2: active " + (stars >= 2), output);
		Assert.Contains("star3: active " + (stars == 3), output);
	}

	[Fact]
	public void LevelcompleteNeverLowersLevelsUnlocked()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 8);
		JControlledCar.currentlevel = 3;
		Assert.Contains("LevelsUnlocked = 8\n", Play("load Levelcomplete", "prefs"));
	}

	[Theory]
	[InlineData("levelfail", "tap replaybtn")]
	[InlineData("Levelcomplete", "send Levelcomplete replayFun")]
	public void ReplayPlaysTheSameLevelThroughLoading(string screen, string replay)
	{
		// LEVEL2's Awake sets currentlevel, which retryFun turns back into LEVEL2 for Loading.
		Play("load LEVEL2", "load " + screen);
		Assert.EndsWith("scene: Loading\nscene: LEVEL2\n", Play(replay, "wait 0.5"));
	}

	[Fact]
	public void LevelselectionOpensOnlyUnlockedLevels()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		// With 3 unlocked, level4 stays locked and loads nothing.
		string output = Play("load LEVELSELECTION", "show lock3", "show lock4", "tap level4", "wait 0.5", "tap level3", "wait 0.5");
		Assert.Contains("lock3: active False", output);
		Assert.Contains("lock4: active True", output);
		Assert.DoesNotContain("LEVEL4", output);
		Assert.EndsWith("scene: Loading\nscene: LEVEL3\n", output);
	}

	[Fact]
	public void SecondBusOpensAfterTheShareReward()
	{
		// Bus 2 opens only after UnlockShareTruck reaches selectedBikeData.
		Assert.DoesNotContain("scene: Loading", Play("load TruckSelection", "tap bus2", "wait 0.5"));
		string output = Play("send selectedBikeData UnlockShareTruck", "show shareimg", "tap bus2", "wait 0.5");
		Assert.Contains("shareimg: active False", output);
		Assert.Contains("scene: Loading\nscene: LEVELSELECTION\n", output);
	}

	/// <summary>
	/// Bus 3 opens at LevelsUnlocked 4, bus 4 at 6, bus 5 at 8; Busesunlocked "true" opens bus 5
	/// even at 0.
	/// </summary>
	[Theory]
	[InlineData(3, 3, "", false)]
	[InlineData(3, 4, "", true)]
	[InlineData(4, 5, "", false)]
	[InlineData(4, 6, "", true)]
	[InlineData(5, 7, "", false)]
	[InlineData(5, 8, "", true)]
	[InlineData(5, 0, "true", true)]
	public void BusOpensAboveItsLevelOrWithAllBuses(int bus, int levels, string busesunlocked, bool open)
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levels);
		PlayerPrefs.SetString(gameEnum.Busesunlocked, busesunlocked);
		string output = Play("load TruckSelection", "show lock" + bus, "tap bus" + bus, "wait 0.5");
		Assert.Contains("lock" + bus + ": active " + !open, output);
		Assert.Equal(open, output.Contains("scene: LEVELSELECTION"));
	}

	[Fact]
	public void ArrowsMoveTheRowOneSlotWithinItsEnds()
	{
		SelectCar.clickCount = 3;
		// From 3, a left and a right tap leave clickCount 1 and the row at x -5; four right taps
		// then stop at 4, the last slot.
		Play("load TruckSelection", "tap arrrowleft", "wait 0.4", "tap arrrowright", "wait 0.4");
		Assert.Equal(1, SelectCar.clickCount);
		Assert.EndsWith("position (-5.0, 0.0, 0.0)\n", Play("show cars"));
		Play(Enumerable.Repeat("tap arrrowright|wait 0.4", 4).SelectMany(c => c.Split('|')).ToArray());
		Assert.Equal(4, SelectCar.clickCount);
	}

	static string Knob(string output)
	{
		// Splitting a gear line at '(' puts the pixelInset in the third piece, cut before ",
		// width" to "x:52.94, y:266.67".
		return string.Join(" | ", output.Split('\n').Where(l => l.StartsWith("gear:")).Select(l => l.Split('(')[2].Split(", width")[0]));
	}

	[Fact]
	public void GearSwipesMoveTheKnobBetweenSlots()
	{
		// Left 20 px moves the knob to x 52.94, right back to 158.82; y 300 to 280 moves it to y
		// 100, the reverse back to 266.67.
		string output = Play("load LEVEL1", "swipe 200 200 180 200", "show gear", "swipe 180 200 200 200", "show gear",
			"swipe 150 300 150 280", "show gear", "swipe 150 280 150 300", "show gear");
		Assert.Equal("x:52.94, y:266.67 | x:158.82, y:266.67 | x:158.82, y:100.00 | x:158.82, y:266.67", Knob(output));
	}

	[Fact]
	public void GearSwipeReadsItsOwnFingerWhileAnotherSteers()
	{
		Play("load LEVEL1");
		Touch steering = new Touch { position = new Vector2(900, 300), phase = TouchPhase.Stationary };
		// The gear finger is first in each frame, with a stationary second touch at x 900.
		Engine.Step(0.02f, null, new Touch { position = new Vector2(150, 300), phase = TouchPhase.Began }, steering);
		Engine.Step(0.02f, null, new Touch { position = new Vector2(150, 280), phase = TouchPhase.Ended }, steering);
		Assert.Equal("x:158.82, y:100.00", Knob(Play("show gear")));
	}

	/// <summary>
	/// Ignored: a 10 px swipe, one starting at x 400, a swipe while the controls are hidden, and y
	/// 280 to 300 from the start slot; after one axis moves the other is ignored until a reload
	/// resets the knob.
	/// </summary>
	[Theory]
	[InlineData("swipe 200 200 190 200", false, "x:158.82, y:266.67")]
	[InlineData("swipe 400 200 380 200", false, "x:158.82, y:266.67")]
	[InlineData("swipe 200 200 180 200", true, "x:158.82, y:266.67")]
	[InlineData("swipe 150 280 150 300", false, "x:158.82, y:266.67")]
	[InlineData("swipe 200 200 180 200|swipe 150 300 150 280", false, "x:52.94, y:266.67")]
	[InlineData("swipe 150 300 150 280|swipe 200 200 180 200", false, "x:158.82, y:100.00")]
	[InlineData("swipe 200 200 180 200|load LEVEL1|swipe 150 300 150 280|swipe 180 200 200 200", false, "x:158.82, y:100.00")]
	public void GearIgnoresShortOffOrHiddenSwipesAndMovesOnlyFromItsSlot(string swipes, bool hidden, string knob)
	{
		Play("load LEVEL1");
		// Deactivated, the controls object's behaviours get no Update from Engine.Step.
		multitouch.controls.SetActive(!hidden);
		Assert.Equal(knob, Knob(Play(swipes.Split('|').Append("show gear").ToArray())));
	}

	[Fact]
	public void FrontEnteringTheTriggerMarksTheSpot()
	{
		// The front collider marks parking; the car's leaves isfront empty.
		Assert.Contains("frontcheck.isfront = parking\n", Play("load LEVEL1", "trigger parking front"));
		Assert.Contains("frontcheck.isfront = \n", Play("trigger parking car"));
	}

	[Fact]
	public void SettingsButtonsSlideInStaggered()
	{
		// moregamesbtn is in place at 0.55 s while homebtn still waits at x -15.
		Assert.EndsWith("homebtn: active True, position (-15.0, 0.0, 0.0)\nmoregamesbtn: active True, position (0.0, 0.0, 0.0)\n" +
			"homebtn: active True, position (-15.0, 0.0, 0.0)\nhomebtn: active True, position (0.0, 0.0, 0.0)\n",
			Play("load settingsnew", "show homebtn", "wait 0.55", "show moregamesbtn", "show homebtn", "wait 0.6", "show homebtn"));
	}

	[Fact]
	public void LoadingLoadsTheNamedScene()
	{
		// Read by Loading's Start, whose LoadLevel takes one more frame.
		Loading.levelName = "Store";
		Assert.EndsWith("scene: Loading\nscene: Store\n", Play("load Loading", "wait 0.1"));
	}
}
