/*
 * Drives each gameplay job of the two levels through text commands and simulated frames, then
 * checks the HUD, spawners, enemies, dialogs and saved preferences. Every test inherits the reset
 * in Fresh, so PlayerPrefs, the SpawnerManager and GameManager statics, the time scale and the
 * random seed start out the same. Test parallelization is off, so only one test at a time touches
 * these shared statics. Tests set statics such as WAVE or PlayerHealth before or after Levels.Load
 * to pick a wave or force a state. Both spawner tests share ContinueIntoWaveTwoAndTopUp once their
 * first wave is cleared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/jobs.md, in its order.
public class JobTests : Fresh
{
	/// <summary>
	/// Health 73.5 shows as 73, so the bar keeps only the whole part. The score text comes from the
	/// saved SCORE preference, and one frame after loading is enough for the HUD to refresh and to
	/// hide a banner left showing.
	/// </summary>
	[Fact]
	public void HudShowsHealthScoreAndEnemiesLeftWithTheBannerHidden()
	{
		PlayerPrefs.SetFloat("SCORE", 40);
		GoogleMobileAdsDemoScript.bannerShown = true;
		Levels.Load(1);
		GameManager.PlayerHealth = 73.5f;
		Run("frames 1");
		Assert.Equal(73, Levels.HealthBar.valueCurrent);
		Assert.Equal("40", Levels.Score.text);
		Assert.Equal("2", Levels.Enemies.text);
		Assert.Equal(38, Levels.Score.fontSize);
		Assert.Equal(38, Levels.Enemies.fontSize);
		Assert.False(GoogleMobileAdsDemoScript.bannerShown);
	}

	/// <summary>
	/// Level 1 opens with two enemies and two police. Clearing the wave removes the police, and the
	/// next wave brings three.
	/// </summary>
	[Fact]
	public void Spawner1OpensEachWaveTopsUpAndClears()
	{
		Levels.Load(1);
		Assert.Equal(2, Enemies().Length);
		Assert.Equal(2, Object.FindObjectsOfType<PoliceAI>().Length);
		ClearWave();
		Assert.Empty(Object.FindObjectsOfType<PoliceAI>());
		ContinueIntoWaveTwoAndTopUp();
		Assert.Equal(3, Object.FindObjectsOfType<PoliceAI>().Length);
	}

	[Fact]
	public void Spawner2OpensEachWaveTopsUpAndClears()
	{
		// Level 2 must open wave 1 with just its two static enemies, then follows the same
		// clear-and-continue path as level 1.
		Levels.Load(2);
		Assert.Equal(new[] { "StaticEnemy1(Clone)", "StaticEnemy2(Clone)" }, Enemies().Select(e => e.gameObject.name));
		ClearWave();
		ContinueIntoWaveTwoAndTopUp();
	}

	// Wave 1 is cleared with time frozen; wave 2 opens with three enemies and refills a freed slot.
	static void ContinueIntoWaveTwoAndTopUp()
	{
		Assert.True(SpawnerManager.LEVEL_CLEARED);
		Assert.Equal(0f, Time.timeScale);
		Run("click Continue");
		Run("frames 1");
		Assert.Equal(3, Enemies().Length);
		// Killing one of the three frees a slot. One frame later three stand again, and
		// ENEMIES_GENERATED reads 4: the three opening enemies plus one refill.
		Run("shoot");
		Run("frames 1");
		Assert.Equal(3, Enemies().Length);
		Assert.Equal(4, SpawnerManager.ENEMIES_GENERATED);
	}

	[Fact]
	public void EnemyWalksToItsAttackPointThenShootsThePlayer()
	{
		// Setting WAVE before loading makes level 2 start at wave 3, where the patrol enemy that
		// walks to PatrolAttack1 is present.
		SpawnerManager.WAVE = 3;
		Levels.Load(2);
		var walker = GameObject.Find("PatrolEnemy1(Clone)").transform;
		var point = GameObject.Find("PatrolAttack1").transform.position;
		var start = (walker.position - point).magnitude;
		// It walks 3 units a second whatever the frame rate: half a second at 60 frames, then at 30.
		Host.Frames(30, 1f / 60);
		Assert.Equal(start - 1.5f, (walker.position - point).magnitude, 0.01f);
		Run("frames 15");
		Assert.Equal(start - 3, (walker.position - point).magnitude, 0.01f);
		// The test polls one frame at a time, at most 60, until the first volley lands, so the
		// exact frame of the first shot is not pinned.
		for (int i = 0; i < 60 && GameManager.PlayerHealth == 100; i++)
			Run("frames 1");
		// The three static enemies stand at their points and fire together.
		Assert.Equal(98.5f, GameManager.PlayerHealth);
		// The drop from 100 to 98.5 is three hits of 0.5. The muzzle flash exists on that frame
		// and is gone four frames later.
		Assert.NotNull(GameObject.Find("MuzzleFlash(Clone)"));
		Run("frames 4");
		Assert.Null(GameObject.Find("MuzzleFlash(Clone)"));
		// 38 more frames bring the second volley, another 1.5, while the walker is still between
		// its start and its point. After 150 further frames it is within half a unit of the point.
		Run("frames 38");
		Assert.Equal(97f, GameManager.PlayerHealth);
		Assert.InRange((walker.position - point).magnitude, 1f, start - 1);
		Run("frames 150");
		Assert.InRange((walker.position - point).magnitude, 0f, 0.5f);
	}

	/// <summary>
	/// Police keeps its place and faces the Enemy-tagged object. After 45 frames it has 9 bullets
	/// left, and within 600 frames it is back to 20 after reloading.
	/// </summary>
	[Fact]
	public void PoliceStandsFacesTheFirstEnemyShootsAndReloads()
	{
		Levels.Load(1);
		var police = Object.FindObjectsOfType<PoliceAI>()[0];
		var at = police.transform.position;
		Run("frames 45");
		Assert.Equal(9, police.Bullets);
		for (int i = 0; i < 600 && police.Bullets != 20; i++)
			Run("frames 1");
		Assert.Equal(20, police.Bullets);
		var enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
		Assert.Equal(Quaternion.LookRotation(enemy.position - at), police.transform.rotation);
		Assert.Equal(at, police.transform.position);
	}

	/// <summary>
	/// The shot leaves a body whose Point reads 10. At 55 frames the kill is not yet counted and
	/// the action camera is off. By 65 frames the kill is counted, the enemy text drops from 2 to 1
	/// and the camera is on. One enemy still stands, so the level is not cleared.
	/// </summary>
	[Fact]
	public void DeadBodyShowsTenPointsAndCountsTheKillTwoSecondsLater()
	{
		Levels.Load(1);
		Run("shoot");
		Run("frames 55");
		Assert.Equal(10f, Object.FindObjectsOfType<Point>().Single().Point);
		Assert.Equal(0, SpawnerManager.ENEMIES_KILLED);
		Assert.False(Levels.Manager.actionCamera.activeSelf);
		Run("frames 10");
		Assert.Equal(1, SpawnerManager.ENEMIES_KILLED);
		Assert.Equal("1", Levels.Enemies.text);
		Assert.True(Levels.Manager.actionCamera.activeSelf);
		Assert.False(SpawnerManager.LEVEL_CLEARED);
	}

	/// <summary>
	/// ClearWave kills both wave 1 enemies. The clear dialog and the banner come up, while the HUD
	/// and the action camera go down.
	/// </summary>
	[Fact]
	public void LevelClearedShowsTheDialogAndBannerAndHidesTheHud()
	{
		Levels.Load(1);
		ClearWave();
		Assert.True(Levels.Manager.LevelClearDialog.activeSelf);
		Assert.False(Levels.Manager.GameGUI.activeSelf);
		Assert.True(GoogleMobileAdsDemoScript.bannerShown);
		Assert.False(Levels.Manager.actionCamera.activeSelf);
	}

	/// <summary>
	/// From 50, Continue heals by about five, so the test allows 54 to 56. It saves the score of 30
	/// and wave 2, sets FIRSTLOAD to 0, sets a target of 7, closes the dialog and unfreezes time.
	/// The next frame spawns three enemies.
	/// </summary>
	[Fact]
	public void ContinueHealsSavesAndStartsTheNextWave()
	{
		Levels.Load(1);
		GameManager.PlayerScore = 30;
		ClearWave();
		GameManager.PlayerHealth = 50;
		Run("click Continue");
		Assert.InRange(GameManager.PlayerHealth, 54f, 56f);
		Assert.Equal(30f, PlayerPrefs.GetFloat("SCORE"));
		Assert.Equal(2, PlayerPrefs.GetInt("WAVE"));
		Assert.Equal(0, PlayerPrefs.GetInt("FIRSTLOAD", 1));
		Assert.Equal(7, SpawnerManager.ENEMIES_TO_BEKILLED);
		Assert.False(Levels.Manager.LevelClearDialog.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Run("frames 1");
		Assert.Equal(3, Enemies().Length);
	}

	/// <summary>
	/// Health 1 keeps the game running, but 0.5 ends it, because the bar reads 0.5 as 0. Retry then
	/// restores full health, running time and the two wave 1 enemies.
	/// </summary>
	[Fact]
	public void GameEndsOnceTheBarReachesZeroAndRetryReloadsTheWave()
	{
		Levels.Load(1);
		GameManager.PlayerHealth = 1;
		Run("frames 1");
		Assert.False(SpawnerManager.GAMEOVER);
		GameManager.PlayerHealth = 0.5f;
		Run("frames 1");
		Assert.True(Levels.Manager.LevelFailDialog.activeSelf);
		Assert.False(Levels.Manager.GameGUI.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Run("click Retry");
		Assert.False(Levels.Manager.LevelFailDialog.activeSelf);
		Assert.Equal(100f, GameManager.PlayerHealth);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2, Enemies().Length);
	}

	/// <summary>
	/// While paused, the time scale is 0, so 30 frames leave the enemy where it stood. After
	/// Resume, 30 frames move it again, and the HUD returns with the banner hidden.
	/// </summary>
	[Fact]
	public void PauseFreezesTheGameAndResumeBringsItBack()
	{
		Levels.Load(1);
		Run("click Pause");
		var enemy = Enemies()[0].transform;
		var at = enemy.position;
		Run("frames 30");
		Assert.True(Levels.Manager.PauseDialog.activeSelf);
		Assert.True(GoogleMobileAdsDemoScript.bannerShown);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(at, enemy.position);
		Run("click Resume");
		Run("frames 30");
		Assert.False(Levels.Manager.PauseDialog.activeSelf);
		Assert.True(Levels.Manager.GameGUI.activeSelf);
		Assert.False(GoogleMobileAdsDemoScript.bannerShown);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(at, enemy.position);
	}

	/// <summary>
	/// Menu saves health as a whole number, so 80.5 gives 80. It saves the score as a float and
	/// loads the Menu scene.
	/// </summary>
	[Fact]
	public void MenuSavesHealthAndScoreAndLoadsTheMenu()
	{
		Levels.Load(1);
		GameManager.PlayerHealth = 80.5f;
		GameManager.PlayerScore = 20;
		Run("click Pause");
		Run("click Menu");
		Assert.Equal(80, PlayerPrefs.GetInt("HEALTH"));
		Assert.Equal(20f, PlayerPrefs.GetFloat("SCORE"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// After a shot the radar stays off through 290 frames and is on by 310.
	/// </summary>
	[Fact]
	public void RadarTurnsOnTenSecondsAfterTheLastShot()
	{
		Levels.Load(1);
		Run("shoot");
		Run("frames 290");
		Assert.False(Levels.Radar.enabled);
		Run("frames 20");
		Assert.True(Levels.Radar.enabled);
	}

	[Fact]
	public void WaveDialogShowsTheWaveTargetAndEachOfItsMessages()
	{
		Levels.Load(1);
		var dialog = Levels.WaveDialog;
		Assert.Equal("Wave 1!", dialog.wave.text);
		Assert.Equal("Target :2 Enemies", dialog.target.text);
		Assert.Equal(new[] { 32, 44, 57 }, new[] { dialog.message.fontSize, dialog.target.fontSize, dialog.wave.fontSize });
		// The added Point is a marker: after each Pause it must be gone from the dialog, and each
		// Resume may show a new message.
		dialog.gameObject.AddComponent<Point>();
		var messages = new System.Collections.Generic.HashSet<string> { dialog.message.text };
		// With the seed fixed at 5 by Fresh, the thirty pause-resume rounds give a repeatable set
		// of messages.
		for (int i = 0; i < 30; i++)
		{
			Run("click Pause");
			Assert.Null(dialog.GetComponent<Point>());
			Run("click Resume");
			messages.Add(dialog.message.text);
		}
		// Cases 2 and 4 share their text.
		Assert.Equal(5, messages.Count);
		Assert.Contains("Yor Swat Police Needs More Help, Give them cover!", messages);
	}

	[Fact]
	public void ArrowKeysMoveThePlayerAndDiagonalsAdd()
	{
		Levels.Load(1);
		var player = Levels.Manager.Player;
		// Up alone moves the player 3 units along z.
		Run("key UpArrow 30");
		Assert.Equal(3, player.position.z, 3);
		// Holding Up and Right for 30 frames adds 3 to both x and z, so a diagonal is the sum of
		// both directions, not scaled down. Clearing the held set stops the movement afterwards.
		Input.held.Add(KeyCode.UpArrow);
		Input.held.Add(KeyCode.RightArrow);
		Run("frames 30");
		Input.held.Clear();
		Assert.Equal(3, player.position.x, 3);
		Assert.Equal(6, player.position.z, 3);
	}

	[Fact]
	public void RagdollGivesEveryRigidbodyTheStartingVelocity()
	{
		Levels.Load(1);
		Run("shoot");
		Run("frames 1");
		// One frame after the shot, the single ragdoll has two rigidbodies, each moving at
		// startingVelocity.
		var body = Object.FindObjectsOfType<RagdollForce>().Single();
		var parts = body.GetComponentsInChildren<Rigidbody>();
		Assert.Equal(2, parts.Length);
		Assert.All(parts, part => Assert.Equal(body.startingVelocity, part.velocity));
	}

	[Fact]
	public void SliderDrivesTheBars()
	{
		Levels.Load(1);
		// The slider value is scaled by 100 on the bar, so 0.25 gives 25.
		Run("slider 0.25");
		Assert.Equal(25, Levels.HealthBar.valueCurrent);
	}

	[Fact]
	public void HelicopterCirclesItsStartPoint()
	{
		Levels.Load(1);
		// After 27 frames the helicopter is at (0, 20, 3) on its circle.
		Run("frames 27");
		var at = Levels.Helicopter.position;
		Assert.Equal(0, at.x, 3);
		Assert.Equal(20, at.y, 3);
		Assert.Equal(3, at.z, 3);
	}

	[Fact]
	public void MovementButtonSetsMovementLeft()
	{
		Levels.Load(1);
		Run("move 1");
		Assert.Equal(1, GameManager.MovementLeft);
	}
}
