/*
 * Drives the Midway mission frame by frame through combat: the guns and their bullets, the enemy
 * spawner and its shared count, an enemy shot down and scored, the mission ending on a loss or at
 * the kill goal, and the minimap. Tests set statics and life values directly to reach a state
 * quickly, then read scene objects, texts and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// Looks LifeManager up by its type name and casts it, so the same helper serves the plane and
	/// an enemy.
	/// </summary>
	static LifeManager Life(GameObject go) => (LifeManager)go.GetComponent("LifeManager");

	// Runs the mission up to its spawner's first enemy, 300 ahead of the plane.
	static GameObject FirstEnemy()
	{
		Host.Run(1000);
		return Play.Find("Enemy(Clone)");
	}

	[Fact]
	public void FireTogglesThePlayerGunsWhoseBulletsFlyAndGo()
	{
		Play.Mission();
		Host.Tap("AttackAction");
		Assert.Equal("ON", Play.Text("AttackAction"));
		Host.Run(60);
		Assert.InRange(Play.Count("PlayerBullet(Clone)"), 18, 22);
		var bullet = Play.Find("PlayerBullet(Clone)").transform;
		float z = bullet.position.z;
		Host.Run(1);
		// One more frame moves the bullet 400/60, about 6.67 units, along z.
		Assert.Equal(z + 400 / 60f, bullet.position.z, 2);
		Host.Tap("AttackAction");
		Assert.Equal("OFF", Play.Text("AttackAction"));
		Host.Run(50);
		Assert.Equal(0, Play.Count("PlayerBullet(Clone)"));
	}

	[Fact]
	public void SpawnerSendsEnemiesThatChaseAndShootThePlayer()
	{
		var plane = Play.Mission();
		Host.Drag("ThrottleAction", -10, 200);
		Assert.Equal(0, moveairplane.speed);
		// With the count at 14, no enemy appears in 798 frames; once it is reset to 0, the
		// spawner's first enemy raises it to 1.
		EnemySpawn.qtdeInimigos = 14;
		Host.Run(798);
		Assert.Null(Play.Find("Enemy(Clone)"));
		EnemySpawn.qtdeInimigos = 0;
		var enemy = FirstEnemy();
		Assert.Equal(1, EnemySpawn.qtdeInimigos);
		Assert.Equal(plane.transform.position.z + 300, enemy.transform.position.z, 0);
		Assert.Equal(plane.transform.position.z + 300, Play.Find("EnemySpawn").transform.position.z, 0);
		Assert.Equal(100, Play.Find("EnemySpawn").transform.position.y);
		Host.Run(800);
		// 800 frames later the enemy has closed within 250 and has brought the plane's life below
		// 20.
		Assert.True(Life(plane).life < 20);
		Assert.True(Vector3.Distance(plane.transform.position, enemy.transform.position) < 250);
		Host.Tap("MenuAction");
		Host.Tap("RetryAction");
		Host.Run(3);
		Assert.Equal(0, EnemySpawn.qtdeInimigos);
	}

	[Fact]
	public void AShotDownEnemySmokesCrashesCountsOnceAndGoes()
	{
		var plane = Play.Mission();
		var enemy = FirstEnemy();
		// At a life of 3, the enemy trails one smoke within 20 frames.
		Life(enemy).life = 3;
		Host.Run(20);
		Assert.Equal(1, Play.Count("Smoke(Clone)"));
		Host.Run(200);
		// Placed 100 ahead and turned to face the plane, the enemy sits in the line of the guns.
		enemy.transform.position = plane.transform.position + new Vector3(0, 0, 100);
		enemy.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1), Vector3.up);
		Host.Tap("AttackAction");
		int frames = 0;
		while (Life(enemy).life > 0 && frames++ < 500) Host.Run(1);
		Assert.True(Life(enemy).life <= 0);
		// Shot down after flying more than 200 frames, it still spirals down before it counts.
		frames = 0;
		while (KillsCount.enemiesDestroyed == 0 && frames++ < 500) Host.Run(1);
		// Between 150 and 202 frames pass from the last hit to the kill being counted.
		Assert.InRange(frames, 150, 202);
		Assert.True(Play.Count("Hit(Clone)") > 0);
		Assert.Equal(0, EnemySpawn.qtdeInimigos);
		Host.Run(1);
		Assert.Equal("1/15", Play.Text("Kills"));
		// The wreck stays 49 more frames and is gone on the 50th, leaving one explosion and a
		// single counted kill.
		Host.Run(49);
		Assert.NotNull(Play.Find("Enemy(Clone)"));
		Host.Run(1);
		Assert.Null(Play.Find("Enemy(Clone)"));
		Assert.Equal(1, Play.Count("Explosion(Clone)"));
		Assert.Equal(1, KillsCount.enemiesDestroyed);
	}

	[Fact]
	public void ShotDownThePlayerSavesTheBestScoreForTheMenu()
	{
		var plane = Play.Mission();
		KillsCount.enemiesDestroyed = 3;
		Life(plane).life = 0;
		while (!MissionConfig.playerExplodiu) Host.Run(1);
		Assert.True(plane.transform.position.y < 5);
		// The best score is saved while the mission is still loaded; the main menu follows on the
		// 200th frame and shows the score one frame later.
		Host.Run(199);
		Assert.Equal(3, PlayerPrefs.GetInt("SCORE"));
		Assert.Equal("Midway", Play.Level);
		Host.Run(1);
		Assert.Equal("MainMenu", Play.Level);
		Host.Run(1);
		Assert.Equal("Score: 3", Play.Text("Score"));
	}

	[Fact]
	public void MissionWonAtTheGoalSavesTheBestScoreAndOpensTheMenu()
	{
		Play.Mission();
		Assert.Equal("0/15", Play.Text("Kills"));
		KillsCount.enemiesDestroyed = 15;
		Host.Run(199);
		Assert.Equal("Midway", Play.Level);
		Host.Run(1);
		Assert.Equal("MainMenu", Play.Level);
		Host.Run(1);
		Assert.Equal("Score: 15", Play.Text("Score"));
	}

	[Fact]
	public void MinimapMarksEnemiesPinnedToItsRimAndTurnsWithThePlane()
	{
		var plane = Play.Mission();
		Host.Tilt(1, 0);
		Host.Run(30);
		Host.Tilt(0, 0);
		var enemy = FirstEnemy();
		Host.Tap("MenuAction");
		Assert.Equal(plane.transform.eulerAngles.y, Play.Find("Minimap").transform.eulerAngles.z, 1);
		var marker = Play.Find("EnemyMarker0").transform;
		// World offsets shrink by 50 into marker positions at height 0.2, so (100, -50) gives (2,
		// -1). Beyond a rim of radius 5 they are held on it: (-500, 0) gives (-5, 0), and (400,
		// 300), scaled to (8, 6), lands at (3.536, 3.536), length 5 at 45 degrees.
		foreach (var (offset, shown) in new[] {
			(new Vector3(100, 0, -50), new Vector3(2, 0.2f, -1)),
			(new Vector3(400, 0, 300), new Vector3(3.536f, 0.2f, 3.536f)),
			(new Vector3(-500, 0, 0), new Vector3(-5, 0.2f, 0)) }) {
			enemy.transform.position = plane.transform.position + offset;
			Host.Run(1);
			Assert.Equal(0, Vector3.Distance(shown, marker.localPosition), 2);
		}
		for (int i = 1; i < 15; i++) Assert.Null(Play.Find("EnemyMarker" + i));
	}
}
