/*
 * Drives the example program end to end. Each test feeds it a level number and a command script
 * through a redirected console, then checks the printed clock, volume, headlights, flags and
 * score. Run clears the static flags and GameScore first, because those values persist between
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so the tests, which share static state, never run in parallel.
public class GiftControllerTests {
	// Runs the example program on the level and input; returns the status line printed after each command.
	static string[] Run(int level, string input) {
		GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = false;
		PlayerPrefs.SetInt("GameScore", 0);
		Console.SetIn(new StringReader(input));
		var output = new StringWriter();
		Console.SetOut(output);
		// The string array is wrapped in an object array so that it arrives as the entry point's
		// single args parameter.
		Assembly.Load("example").EntryPoint.Invoke(null, new object[] { new[] { level.ToString() } });
		// Only status lines contain " volume=", so anything the stub's Debug.Log writes to the
		// same console is dropped.
		return output.ToString().Split('\n').Where(line => line.Contains(" volume=")).ToArray();
	}

	[Fact]
	public void ClockCountsMinutesOfSixtySeconds() {
		// Running totals of 9, 60 and 605 seconds should read 00:09, 01:00 and 10:05.
		var lines = Run(1, "wait 9\nwait 51\nwait 545\n");
		Assert.Equal(new[] { "00:09", "01:00", "10:05" }, lines.Select(line => line.Split(' ')[0]));
	}

	[Fact]
	public void SoundIsMutedOnlyForTheFirstThreeSeconds() {
		// Running totals are 0, 2, 3 and 61 seconds.
		var lines = Run(1, "wait 0\nwait 2\nwait 1\nwait 58\n");
		Assert.Equal(new[] { "volume=0", "volume=0", "volume=0.5", "volume=0.5" }, lines.Select(line => line.Split(' ')[1]));
		Assert.StartsWith("01:01", lines[3]);
	}

	[Fact]
	public void HeadlightsButtonTogglesBothLights() {
		var lines = Run(1, "click\nclick\n");
		Assert.Contains("headlights=off", lines[0]);
		Assert.Contains("headlights=on", lines[1]);
	}

	[Fact]
	public void LevelCompletesAtItsOwnEndAndScoresByTime() {
		// On level 3 the start marker must leave the level incomplete and only the end marker
		// completes it, while level 2 completes at its start marker.
		var lines = Run(3, "wait 80\nhit FinalDestination_start FinalDestination\nhit FinalDestination_end FinalDestination\n");
		Assert.Equal("01:20 volume=0.5 headlights=on completed=False failed=False score=0", lines[1]);
		Assert.Equal("01:20 volume=0.5 headlights=on completed=True failed=False score=2500", lines[2]);
		Assert.EndsWith("completed=True failed=False score=3333", Run(2, "wait 40\nhit FinalDestination_start FinalDestination\n")[1]);
	}

	[Fact]
	public void ObstaclesFailTheLevelOnlyAfterTheRoad() {
		// The first six hits must not fail the level, and Plane fails it only after Road1 has been
		// hit.
		var lines = Run(1, "hit FirstRock\nhit SecondRock\nhit ThirdRock\nhit DestinationBelow\nhit Plane\nhit Road1\nhit Plane\n");
		Assert.All(lines.Take(6), line => Assert.EndsWith("failed=False score=0", line));
		Assert.EndsWith("failed=True score=0", lines[6]);
		Assert.EndsWith("failed=True score=0", Run(1, "hit block\n")[0]);
	}
}
