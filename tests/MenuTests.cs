/*
 * Walks the menu scenes: the main menu's best score and its FORCE_LOAD shortcut, the sound toggle,
 * mission choice, the briefing, the plane choice and the in-between level used for retries.
 * PlayerPrefs keys such as TO_LOAD, USER_PLANE and FORCE_LOAD carry choices from one scene to the
 * next, and Play.Level tells which scene is loaded.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsTheBestScoreAndForceLoadGoesOnToTheMission()
	{
		Play.Start();
		PlayerPrefs.SetInt("SCORE", 7);
		Engine.Load("MainMenu");
		Host.Run(1);
		Assert.Equal("Score: 7", Play.Text("Score"));
		// With FORCE_LOAD at 1, the main menu goes on to Midway within one frame of loading.
		PlayerPrefs.SetInt("FORCE_LOAD", 1);
		Engine.Load("MainMenu");
		Host.Run(1);
		Assert.Equal("Midway", Play.Level);
	}

	[Fact]
	public void SoundButtonFlipsItsLabel()
	{
		Play.Start();
		Host.Tap("SoundAction");
		Assert.Equal("Sound ON", Play.Text("SoundAction"));
		Host.Tap("SoundAction");
		Assert.Equal("Sound OFF", Play.Text("SoundAction"));
	}

	[Fact]
	public void MissionButtonStoresTheMissionAndOpensTheBriefing()
	{
		Play.Start();
		Host.Tap("Mission0Selected");
		// The choice is stored and the briefing loads at once, before any frame runs.
		Assert.Equal("Midway", PlayerPrefs.GetString("TO_LOAD"));
		Assert.Equal("BMidway", Play.Level);
	}

	[Fact]
	public void BriefingTellsTheStoryThenOpensThePlaneChoiceOrGoesBack()
	{
		Play.Start("BMidway");
		Assert.StartsWith("The Battle of Midway", Play.Text("Story"));
		Assert.Equal(Play.Text("Story"), Play.Text("StoryShadow"));
		// The briefing stays for 1098 frames and opens the plane choice on the next.
		Host.Run(1098);
		Assert.Equal("BMidway", Play.Level);
		Host.Run(1);
		Assert.Equal("SelecaoPlanes", Play.Level);

		Play.Start("BMidway");
		Host.Tap("SkipAction");
		Assert.Equal("SelecaoPlanes", Play.Level);
		Play.Start("BMidway");
		Host.Tap("backBButton");
		Assert.Equal("MainMenu", Play.Level);
	}

	/// <summary>
	/// Counts how many of the five cubes named cubes0 to cubes4 have their renderer enabled; this
	/// count is how a rating shows.
	/// </summary>
	static int Shown(string cubes)
	{
		int shown = 0;
		for (int i = 0; i < 5; i++)
			if (Play.Find(cubes + i).renderer.enabled) shown++;
		return shown;
	}

	[Fact]
	public void PlaneChoiceStepsThroughFivePlanesWithRatingsAndCamera()
	{
		Play.Start("SelecaoPlanes");
		Assert.Equal(new[] { 3, 5, 2 }, new[] { Shown("AttackCube"), Shown("SpeedCube"), Shown("ControlCube") });
		string names = "";
		// Five NextAction taps read each plane once and wrap back to the first; AnteriorScript
		// then wraps to the last plane and stores its index, 4.
		for (int i = 0; i < 5; i++) {
			names += Play.Text("Name") + " " + Play.Text("SubName") + ", ";
			Host.Tap("NextAction");
		}
		Assert.Equal("P-51 Mustang, P-47 Thunderbolt, P-40 Warhawk, Spitfire Supermarine, F4U Corsair, ", names);
		Assert.Equal("P-51", Play.Text("Name"));
		Host.Tap("AnteriorScript");
		Assert.Equal("F4U", Play.Text("NameShadow"));
		Assert.Equal(4, PlayerPrefs.GetInt("USER_PLANE"));
		Host.Run(500);
		// After 500 frames the camera has settled one unit short of that plane's follow point in
		// x.
		Assert.Equal(Play.Find("follow4").transform.position.x - 1, Play.Find("FollowAirplane").transform.position.x, 2);
	}

	[Fact]
	public void PlaneChoiceStartsTheMissionOrGoesBack()
	{
		Play.Start();
		Host.Tap("Mission0Selected");
		Host.Tap("SkipAction");
		Host.Tap("startAction");
		Assert.Equal(1, PlayerPrefs.GetInt("FORCE_LOAD"));
		Assert.Equal("Midway", Play.Level);
		Play.Start("SelecaoPlanes");
		Host.Tap("backAction");
		Assert.Equal("MainMenu", Play.Level);
	}

	[Fact]
	public void RetryWayInLoadsTheMissionOnItsSecondFrame()
	{
		Play.Start();
		PlayerPrefs.SetString("TO_LOAD", "Midway");
		Engine.Load("LevelIntermediario");
		Host.Run(1);
		Assert.Equal("LevelIntermediario", Play.Level);
		// The in-between level holds for one frame and loads TO_LOAD on the second.
		Host.Run(1);
		Assert.Equal("Midway", Play.Level);
	}
}
