/*
 * Checks flight in the Midway mission: which plane the setup keeps, throttle, tilt, HUD and
 * propeller, landing gear, camera distance, the pause menu and a crash into the sea. The throttle
 * is worked through Host.Drag or through raw TouchManager calls inside one Engine.Frame, and tilt
 * through Host.Tilt. moveairplane.speed is read as a static, while gearUp and playerIsDead are
 * read off the plane's component.
 */
using System.Linq;
using TouchScript;
using UnityEngine;
using Xunit;

public class MissionTests
{
	[Fact]
	public void SetupKeepsOnlyTheChosenPlaneWithWhatItCarries()
	{
		string[] names = { "P51", "P47", "P40", "Spitfire", "F4U" };
		for (int i = 0; i < 5; i++) {
			Play.Start();
			PlayerPrefs.SetInt("USER_PLANE", i);
			PlayerPrefs.SetInt("FORCE_LOAD", 1);
			Engine.Load("MainMenu");
			Host.Run(2);
			Assert.Equal("Midway", Play.Level);
			Assert.Equal(names[i], GameObject.FindGameObjectsWithTag("PlayerColider").Single().name);
			Assert.Equal(1, names.Count(n => Play.Find(n) != null));
			Assert.Equal(1, Play.Count("EnemySpawn"));
			Assert.Equal(1, Play.Count("CameraChangeAction"));
			Assert.Equal(0, PlayerPrefs.GetInt("FORCE_LOAD"));
			Assert.Equal("Midway", PlayerPrefs.GetString("MISSION_NAME"));
		}
	}

	[Fact]
	public void ThrottleTiltHudAndPropeller()
	{
		var plane = Play.Mission();
		Assert.Equal(500, moveairplane.speed);
		// Speed 500 reads 100.00 km/h; the altitude text is y times ten, so 1000 m means a height
		// of 100.
		Assert.Equal("100.00 km/h", Play.Text("Speed"));
		Assert.Equal("1000 m", Play.Text("Altitude"));
		var propeller = Play.Find("Propeller").transform;
		float before = propeller.localEulerAngles.z;
		Host.Run(1);
		// At speed 500 the propeller turns 26 degrees a frame, taken modulo 360 across the wrap.
		Assert.Equal(26, (propeller.localEulerAngles.z - before + 360) % 360, 1);

		Host.Drag("ThrottleAction", 10, 60);
		Assert.InRange(moveairplane.speed, 800, 815);
		Assert.Equal(0.1f, Play.Find("ThrottleLever").transform.localPosition.y, 3);
		Host.Drag("ThrottleAction", 10, 1000);
		Assert.Equal("600.00 km/h", Play.Text("Speed"));

		var throttle = Play.Find("ThrottleAction");
		// The press alone leaves the lever; a drag turned back before it reaches its start lowers it.
		Engine.Frame(() => { TouchManager.Press(throttle); TouchManager.Move(10); TouchManager.Move(-5); });
		Assert.Equal(0.1f, Play.Find("ThrottleLever").transform.localPosition.y, 3);
		// Holding the press for 1000 frames and then releasing leaves the speed at 0 and the lever
		// where it was.
		Host.Run(1000);
		Engine.Frame(TouchManager.Release);
		Assert.Equal(0, moveairplane.speed);
		Assert.Equal(0.1f, Play.Find("ThrottleLever").transform.localPosition.y, 3);
		Host.Run(300);
		before = propeller.localEulerAngles.z;
		Host.Run(10);
		Assert.Equal(before, propeller.localEulerAngles.z, 3);

		Host.Drag("ThrottleAction", 10, 100);
		// Full tilt on the first axis yaws the plane one degree a frame, reaching 30 in 30 frames.
		// Tilt on the second axis pitches it to 330, that is 30 nose up, and 60 frames later it
		// has climbed above 110.
		Host.Tilt(1, 0);
		Host.Run(30);
		Assert.Equal(30, plane.transform.eulerAngles.y, 1);
		Host.Tilt(0, 1);
		Host.Run(30);
		Assert.Equal(330, plane.transform.eulerAngles.x, 1);
		Host.Run(60);
		Assert.True(plane.transform.position.y > 110);
		Assert.Equal(((int)(plane.transform.position.y * 10 + 0.5f)) + " m", Play.Text("Altitude"));
	}

	static float LeftLeg() => Play.Find("LeftLeg").transform.localEulerAngles.z;

	[Fact]
	public void GearFlipsItsLeverLegsAndTopSpeed()
	{
		foreach (int plane in new[] { 0, 1, 3 }) {
			var flight = (moveairplane)Play.Mission(plane).GetComponent("moveairplane");
			Host.Run(200);
			float up = LeftLeg();
			// The first tap lowers the gear: gearUp goes false, and within 200 frames the lever
			// drops below -0.19 and the legs swing more than 60 degrees.
			Host.Tap("GearAction");
			Assert.False(flight.gearUp);
			Host.Run(200);
			Assert.True(Play.Find("GearLever").transform.localPosition.y < -0.19f);
			Assert.True(System.Math.Abs(LeftLeg() - up) > 60);
			Host.Drag("ThrottleAction", 10, 600);
			// With the gear down, a long drag tops out at speed 1000.
			Assert.Equal(1000, moveairplane.speed);
			Host.Tap("GearAction");
			Assert.True(flight.gearUp);
			Host.Run(200);
			Assert.True(Play.Find("GearLever").transform.localPosition.y >= 0.1f);
			Assert.Equal(up, LeftLeg(), 1);
		}
	}

	[Fact]
	public void CameraFollowsThePlaneNearOrFar()
	{
		var plane = Play.Mission();
		var camera = Play.Find("Camera");
		var follow = (SmoothFollow)camera.GetComponent("SmoothFollow");
		Host.Run(300);
		// The near view keeps distance 10 and height 3, about sqrt(10^2 + 3^2) = 10.44 from the
		// plane; the far view's 100 and 100 give 141.4.
		Assert.Equal(10.44f, Vector3.Distance(camera.transform.position, plane.transform.position), 1);
		Host.Tap("CameraChangeAction");
		Assert.Equal("Far", Play.Text("CameraChangeAction"));
		Assert.Equal(new[] { 100f, 100f }, new[] { follow.distance, follow.height });
		Host.Run(300);
		Assert.Equal(141.4f, Vector3.Distance(camera.transform.position, plane.transform.position), 1);
		Host.Tap("CameraChangeAction");
		Assert.Equal("Plane", Play.Text("CameraChangeAction"));
		Assert.Equal(new[] { 10f, 3f }, new[] { follow.distance, follow.height });
	}

	[Fact]
	public void PauseHoldsTheGameAndItsMenuResumesLeavesOrRetries()
	{
		var plane = Play.Mission(2);
		var light = Play.Find("Light").GetComponent<Light>();
		Host.Tap("MenuAction");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, light.intensity);
		Vector3 held = plane.transform.position;
		Host.Run(30);
		Assert.Equal(held, plane.transform.position);
		Host.Tap("PauseMenuAction");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, light.intensity);
		Assert.Null(Play.Find("PauseMenuAction"));
		Host.Run(1);
		Assert.NotEqual(held, plane.transform.position);

		Host.Tap("MenuAction");
		Host.Tap("RetryAction");
		// Retry passes through the in-between level and is back in Midway after three frames, with
		// the same P40 and a time scale of 1.
		Assert.Equal("LevelIntermediario", Play.Level);
		Host.Run(3);
		Assert.Equal("Midway", Play.Level);
		Assert.Equal("P40", GameObject.FindGameObjectWithTag("PlayerColider").name);
		Assert.Equal(1, Time.timeScale);

		Host.Tap("MenuAction");
		Host.Tap("MainMenuAction");
		Assert.Equal("MainMenu", Play.Level);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BelowTheSeaThePlaneCrashesAndTheMissionEnds()
	{
		var plane = Play.Mission();
		var flight = (moveairplane)plane.GetComponent("moveairplane");
		Host.Tilt(0, -1);
		Host.Run(90);
		Host.Tilt(0, 0);
		while (!flight.playerIsDead) Host.Run(1);
		Assert.True(plane.transform.position.y < 5);
		Host.Run(1);
		// A frame later its collider is off and playerExplodiu is set; the plane keeps turning as
		// it falls, and the menu opens 199 frames after that.
		Assert.False(plane.collider.enabled);
		Assert.True(MissionConfig.playerExplodiu);
		float heading = plane.transform.eulerAngles.y;
		Host.Run(100);
		Assert.NotEqual(heading, plane.transform.eulerAngles.y);
		Assert.Equal(1, Play.Count("Explosion(Clone)"));
		Host.Run(98);
		Assert.Equal("Midway", Play.Level);
		Host.Run(1);
		Assert.Equal("MainMenu", Play.Level);
	}
}
