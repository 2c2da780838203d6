/*
 * Checks the spawner, reload, healing and restart rules that JobTests relies on, from the same
 * reset through Fresh. Each test pins a counter, such as ENEMIES_GENERATED or PlayerHealth, to a
 * traced count of spawns or hits. AssertWaveTwoAfresh holds the wave 2 state that both Restart and
 * Retry must reach.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Fresh
{
	[Fact]
	public void TopUpsFillOnlyFreedSlotsAndOneASpawnerChainAFrame()
	{
		SpawnerManager.WAVE = 2;
		Levels.Load(1);
		Run("frames 5");
		Assert.Equal(3, SpawnerManager.ENEMIES_GENERATED);
		// Two shots leave one of the three alive, and refills come one a frame: two stand after
		// the first frame and three after the second. ENEMIES_GENERATED goes from 3 to 5.
		Run("shoot");
		Run("shoot");
		Run("frames 1");
		Assert.Equal(2, Enemies().Length);
		Run("frames 1");
		Assert.Equal(3, Enemies().Length);
		Assert.Equal(5, SpawnerManager.ENEMIES_GENERATED);

		// Spawner2's static and patrol chains each fill one slot in the same frame.
		SpawnerManager.WAVE = 3;
		Levels.Load(2);
		// Shooting and destroying free one slot in each chain, and both fill in one frame, so
		// ENEMIES_GENERATED rises by two to 7.
		Run("shoot");
		Object.Destroy(GameObject.Find("PatrolEnemy1(Clone)"));
		Run("frames 1");
		Assert.Equal(5, Enemies().Length);
		Assert.Equal(7, SpawnerManager.ENEMIES_GENERATED);
	}

	[Fact]
	public void EnemyReloadsAfterItsMagazineAndFiresOnlyOnceTheReloadClipEnds()
	{
		Levels.Load(2);
		var enemy = Enemies()[0];
		for (int i = 0; i < 400 && enemy.Bullets != 20; i++)
			Run("frames 1");
		// Five bullets give six shots, from each of the two static enemies.
		Assert.Equal(94f, GameManager.PlayerHealth);
		// Reaching 94 is twelve hits of 0.5. For 120 frames no shot lands, then 30 more bring one
		// 0.5 hit from each enemy.
		Run("frames 120");
		Assert.Equal(94f, GameManager.PlayerHealth);
		Run("frames 30");
		Assert.Equal(93f, GameManager.PlayerHealth);
	}

	[Fact]
	public void ContinueHealsAtMostTo100()
	{
		Levels.Load(1);
		ClearWave();
		// From 99 the heal would pass 100, so health stops at 100.
		GameManager.PlayerHealth = 99;
		Run("click Continue");
		Assert.Equal(100f, GameManager.PlayerHealth);
	}

	[Fact]
	public void RestartAndRetryStartTheSameWaveWithFreshCounts()
	{
		SpawnerManager.WAVE = 2;
		Levels.Load(1);
		Run("shoot");
		Run("frames 70");
		Assert.Equal(1, SpawnerManager.ENEMIES_KILLED);
		Run("click Pause");
		Run("click Restart");
		AssertWaveTwoAfresh();
		// Health 0 fails the wave on the next frame, so Retry runs from the fail dialog.
		GameManager.PlayerHealth = 0;
		Run("frames 1");
		Run("click Retry");
		AssertWaveTwoAfresh();
	}

	/// <summary>
	/// Expects wave 2 with nothing killed, three enemies generated and standing, a target of 7 and
	/// time running.
	/// </summary>
	static void AssertWaveTwoAfresh()
	{
		Assert.Equal(2, SpawnerManager.WAVE);
		Assert.Equal(0, SpawnerManager.ENEMIES_KILLED);
		Assert.Equal(3, SpawnerManager.ENEMIES_GENERATED);
		Assert.Equal(7, SpawnerManager.ENEMIES_TO_BEKILLED);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3, Enemies().Length);
	}
}
