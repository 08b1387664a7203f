/*
 * Checks scenery that moves with the game: the keeper that shows, hides and wraps mission objects
 * by their distance from the plane, and the animated backdrops of the main menu and the briefing.
 * Plane positions are set directly, and one frame runs before each check.
 */
using UnityEngine;
using Xunit;

public class SceneryTests
{
	static bool Shown(GameObject go) => go.activeSelf;

	[Fact]
	public void KeeperHidesFarSceneryShowsNearAndWrapsTheFarthest()
	{
		var plane = Play.Mission().transform;
		GameObject ship = Play.Find("Ship0"), island = Play.Find("Island2");
		Assert.Null(Play.Find("Ship2"));
		// Ship0 is hidden at 3100 from the plane in x and shown again at 2900.
		plane.position = new Vector3(600 - 3100, 100, 900);
		Host.Run(1);
		Assert.False(Shown(ship));
		plane.position = new Vector3(600 - 2900, 100, 900);
		Host.Run(1);
		Assert.True(Shown(ship));
		// 2800 from the tile centre, 3930 from its corner.
		plane.position = new Vector3(4800, 100, 500);
		Host.Run(1);
		Assert.True(Shown(island));
		// Far ahead at z 25000, the ship is carried forward to z 30900.
		plane.position = new Vector3(0, 100, 25000);
		Host.Run(1);
		Assert.Equal(new Vector3(600, 0, 30900).ToString(), ship.transform.position.ToString());
	}

	[Fact]
	public void BackdropsMoveTurnScrollAndBurst()
	{
		Play.Start();
		var camera = Play.Find("CameraShowBizz").transform;
		var sea = Play.Find("Sea");
		// After 99 frames the menu camera is at x 15 and the sea's texture offset and height are
		// at 0.1; 500 more frames bring the camera near 30, the sea to 0.4 and the first fires.
		Host.Run(99);
		Assert.Equal(15, camera.position.x, 2);
		Assert.Equal(-40, Play.Find("ShipForward").transform.position.z, 2);
		Assert.Equal(220, Play.Find("ShipAround").transform.eulerAngles.y, 1);
		Assert.Equal(20, Play.Find("Propeller").transform.localEulerAngles.z, 1);
		Assert.Equal(0.1f, sea.renderer.material.mainTextureOffset.x, 3);
		Assert.Equal(0.1f, sea.transform.position.y, 3);
		Assert.Equal(0, Play.Count("Fire(Clone)"));
		Host.Run(500);
		Assert.InRange(camera.position.x, 29, 31);
		Assert.Equal(0.4f, sea.transform.position.y, 2);
		Assert.True(Play.Count("Fire(Clone)") > 0);

		Play.Start("BMidway");
		var drifting = Play.Find("SlowSmooth").transform;
		var target = Play.Find("CameraTarget").transform;
		float far = Vector3.Distance(drifting.position, target.position);
		Host.Run(100);
		Assert.True(Vector3.Distance(drifting.position, target.position) < far - 1);
	}
}
