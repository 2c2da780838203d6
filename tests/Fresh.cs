using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh state and plays through the levels that the example program builds.
public abstract class Fresh
{
	protected Fresh()
	{
		PlayerPrefs.DeleteAll();
		SpawnerManager.WAVE = 1;
		SpawnerManager.NEW_GAME = true;
		SpawnerManager.GENERATE_FIRST = SpawnerManager.LEVEL_CLEARED = SpawnerManager.GAME_PAUSED = SpawnerManager.GAMEOVER = false;
		GameManager.PlayerHealth = 100;
		GameManager.PlayerScore = 0;
		GameManager.MovementLeft = 0;
		GameManager.LAST_FIRE = 0;
		Time.timeScale = 1;
		Random.seed = 5;
	}

	protected static string Run(string command)
	{
		return Program.Command(command);
	}

	protected static EnemyAI[] Enemies()
	{
		return Object.FindObjectsOfType<EnemyAI>();
	}

	// Kills wave 1's pair and waits for the kills to count.
	protected static void ClearWave()
	{
		Run("shoot");
		Run("shoot");
		Run("frames 70");
	}
}
