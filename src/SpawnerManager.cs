using UnityEngine;

/// <summary>
/// Holds the wave's counts and the game's flags for the spawners, the AIs and the GameManager.
/// </summary>
public class SpawnerManager : MonoBehaviour {

	public static int WAVE = 1;
	public static int ENEMIES_TO_BEKILLED;
	public static int ENEMIES_KILLED;
	public static int ENEMIES_GENERATED;

	public static bool NEW_GAME = true;
	public static bool GENERATE_FIRST;
	public static bool LEVEL_CLEARED;
	public static bool GAME_PAUSED;
	public static bool GAMEOVER;

	// Every level (re)load starts the current wave with fresh counts.
	void Awake () {
		ResetGameData ();
		SetWaveValues (WAVE);
	}

	public static void ResetGameData () {
		ENEMIES_KILLED = 0;
		ENEMIES_GENERATED = 0;
	}

	// 2, 7, 12, 17 ... enemies to kill.
	public static void SetWaveValues (int wave) {
		ENEMIES_TO_BEKILLED = 5 * wave - 3;
	}
}
