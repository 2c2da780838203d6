/*
 * Spawns enemy prefabs at fixed transforms according to the wave number, and tracks progress
 * through static counters on SpawnerManager that other code also reads and writes. Start spawns
 * the wave's full opening set. Each frame, Update then refills free slots while fewer enemies have
 * been generated than must be killed, freezes time once kills reach the target, and respawns the
 * opening set when GENERATE_FIRST is raised. Ten reference fields act as slots: a slot counts as
 * free when its reference compares equal to null, which includes an instance Unity has destroyed.
 */
using UnityEngine;

public class Spawner2 : MonoBehaviour {

	/// <summary>
	/// Static spawn points; point n is paired with prefab staticEnemy n and with slot field enemy
	/// n.
	/// </summary>
	public Transform staticInstPoint1;
	public Transform staticInstPoint2;
	public Transform staticInstPoint3;
	public Transform staticInstPoint4;
	public Transform staticInstPoint5;

	/// <summary>
	/// Patrol spawn points; point n is paired with prefab patEnemy n and with slot field enemy n+5.
	/// </summary>
	public Transform patInstPoint1;
	public Transform patInstPoint2;
	public Transform patInstPoint3;
	public Transform patInstPoint4;
	public Transform patInstPoint5;

	public GameObject staticEnemy1;
	public GameObject staticEnemy2;
	public GameObject staticEnemy3;
	public GameObject staticEnemy4;
	public GameObject staticEnemy5;

	public GameObject patEnemy1;
	public GameObject patEnemy2;
	public GameObject patEnemy3;
	public GameObject patEnemy4;
	public GameObject patEnemy5;

	/// <summary>
	/// Slots for static enemies 1 to 5; only the slots the current wave uses are ever filled.
	/// </summary>
	private GameObject enemy1;
	private GameObject enemy2;
	private GameObject enemy3;
	private GameObject enemy4;
	private GameObject enemy5;

	/// <summary>
	/// Slots for patrol enemies 1 to 5, filled only from wave 3 onward.
	/// </summary>
	private GameObject enemy6;
	private GameObject enemy7;
	private GameObject enemy8;
	private GameObject enemy9;
	private GameObject enemy10;


	// Use this for initialization
	void Start () {
		// Spawns the opening set for whatever wave SpawnerManager holds when this component
		// starts.
		GenerateEnemyOnStart (SpawnerManager.WAVE);
	}
	
	// Update is called once per frame
	void Update () {

		// Refilling is skipped on a frame where GENERATE_FIRST is still set, so the opening set
		// below is not doubled by a refill on the same frame.
		if (SpawnerManager.ENEMIES_GENERATED < SpawnerManager.ENEMIES_TO_BEKILLED && !SpawnerManager.GENERATE_FIRST) {
			GenerateEnemies (SpawnerManager.WAVE);
		}

		// Exact equality with the target triggers the clear; timeScale 0 stops time-scaled updates
		// until other code restores it.
		if (SpawnerManager.ENEMIES_KILLED == SpawnerManager.ENEMIES_TO_BEKILLED) {
			SpawnerManager.LEVEL_CLEARED=true;
			Time.timeScale=0;
		}

		// Clearing the flag after spawning lets refilling resume on the next frame.
		if (SpawnerManager.GENERATE_FIRST) {
			GenerateEnemyOnStart(SpawnerManager.WAVE);
			SpawnerManager.GENERATE_FIRST=false;
		}
	}

	//This generates the enemies all throughout the game....
	public void GenerateEnemies(int wave){
		//Wave 1
		//We don't need to generate any enemy here as they are generated once at the start....until he's killed

		//Wave2...
		if (wave == 2) {
			// The else-if chain refills at most one static slot per call, the lowest-numbered free
			// one; for example, with enemy1 alive and enemy2 destroyed, only enemy2 is respawned
			// and the counter rises by 1. Wave 1 matches no branch, so its two enemies are never
			// replaced.
			if (enemy1 == null) {
				enemy1 = Instantiate (staticEnemy1, staticInstPoint1.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			} else if ( enemy2 == null) {
				enemy2 = Instantiate (staticEnemy2, staticInstPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if (enemy3 == null) {
				enemy3 = Instantiate (staticEnemy3, staticInstPoint3.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}

		} 
		//Wave 3
		else if (wave == 3) {
			//Generate Static
			if (enemy1 == null) {
				enemy1 = Instantiate (staticEnemy1, staticInstPoint1.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			} else if ( enemy2 == null) {
				enemy2 = Instantiate (staticEnemy2, staticInstPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if (enemy3 == null) {
				enemy3 = Instantiate (staticEnemy3, staticInstPoint3.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}
			
			//Generate Patrol
			if (enemy6 == null) {
				// The patrol chain is separate from the static chain, so one call can spawn up to
				// two enemies, one of each kind.
				enemy6 = Instantiate (patEnemy1, patInstPoint1.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			} else if ( enemy7 == null) {
				enemy7 = Instantiate (patEnemy2, patInstPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}

		} 
		//4th(4) and greater wave...
		else if (wave > 3) {
			// Logs to the console on every call for waves above 3, which can be once per frame.
			print ("working.......");
			//Generate Static
			if (enemy1 == null) {
				// From wave 4 up, all five static slots are refilled, one per call.
				enemy1 = Instantiate (staticEnemy1, staticInstPoint1.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			} else if ( enemy2 == null) {
				enemy2 = Instantiate (staticEnemy2, staticInstPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if (enemy3 == null) {
				enemy3 = Instantiate (staticEnemy3, staticInstPoint3.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if (enemy4 == null) {
				enemy4 = Instantiate (staticEnemy4, staticInstPoint4.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if (enemy5 == null) {
				enemy5 = Instantiate (staticEnemy5, staticInstPoint5.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}
			
			//Generate Patrol
			if (enemy6 == null) {
				// Patrol refills likewise cover all five patrol slots, again at most one per call.
				enemy6 = Instantiate (patEnemy1, patInstPoint1.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			} else if ( enemy7 == null) {
				enemy7 = Instantiate (patEnemy2, patInstPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if ( enemy8 == null) {
				enemy8 = Instantiate (patEnemy3, patInstPoint3.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if ( enemy9 == null) {
				enemy9 = Instantiate (patEnemy4, patInstPoint4.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}else if ( enemy10 == null) {
				enemy10 = Instantiate (patEnemy5, patInstPoint5.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED+=1;
			}
		}
	}



	//This generates the enemies at the beginning of the level and others
	public void GenerateEnemyOnStart(int wave){

		//1st wave...we should have just 2 static enemies...
		if (wave == 1) {

			//Should be two static enemies
			enemy1 = Instantiate (staticEnemy1, staticInstPoint1.position, Quaternion.identity) as GameObject;
			enemy2 = Instantiate (staticEnemy2, staticInstPoint2.position, Quaternion.identity) as GameObject;
			// Assigns rather than adds, so the generated count restarts at the size of the opening
			// set.
			SpawnerManager.ENEMIES_GENERATED=2;
		} 
		//2nd wave generation......should have three(3) static enemies
		else if (wave == 2) {

			//The show static
			enemy1 = Instantiate (staticEnemy1, staticInstPoint1.position, Quaternion.identity) as GameObject;
			enemy2 = Instantiate (staticEnemy2, staticInstPoint2.position, Quaternion.identity) as GameObject;
			// Wave 2 opens with three static enemies, the same slots GenerateEnemies refills for
			// that wave.
			enemy3 = Instantiate (staticEnemy3, staticInstPoint3.position, Quaternion.identity) as GameObject;
			SpawnerManager.ENEMIES_GENERATED=3;
		}
		//3rd wave...we should have 3 static enemies and 2 patrol enemies....
		else if (wave == 3) {

			//The show static
			enemy1 = Instantiate (staticEnemy1, staticInstPoint1.position, Quaternion.identity) as GameObject;
			enemy2 = Instantiate (staticEnemy2, staticInstPoint2.position, Quaternion.identity) as GameObject;
			enemy3 = Instantiate (staticEnemy3, staticInstPoint3.position, Quaternion.identity) as GameObject;
			
			//The show patrol
			enemy6 = Instantiate (patEnemy1, patInstPoint1.position, Quaternion.identity) as GameObject;
			// Only the first two patrol slots are used in wave 3.
			enemy7 = Instantiate (patEnemy2, patInstPoint2.position, Quaternion.identity) as GameObject;

			// 3 static plus 2 patrol gives 5.
			SpawnerManager.ENEMIES_GENERATED=5;
		}
		

		//4th(4) and greater wave...
		else if (wave >= 4) {
			//The show static
			enemy1 = Instantiate (staticEnemy1, staticInstPoint1.position, Quaternion.identity) as GameObject;
			enemy2 = Instantiate (staticEnemy2, staticInstPoint2.position, Quaternion.identity) as GameObject;
			enemy3 = Instantiate (staticEnemy3, staticInstPoint3.position, Quaternion.identity) as GameObject;
			enemy4 = Instantiate (staticEnemy4, staticInstPoint4.position, Quaternion.identity) as GameObject;
			enemy5 = Instantiate (staticEnemy5, staticInstPoint5.position, Quaternion.identity) as GameObject;

			//The show patrol
			enemy6 = Instantiate (patEnemy1, patInstPoint1.position, Quaternion.identity) as GameObject;
			enemy7 = Instantiate (patEnemy2, patInstPoint2.position, Quaternion.identity) as GameObject;
			enemy8 = Instantiate (patEnemy3, patInstPoint3.position, Quaternion.identity) as GameObject;
			enemy9 = Instantiate (patEnemy4, patInstPoint4.position, Quaternion.identity) as GameObject;
			enemy10 = Instantiate (patEnemy5, patInstPoint5.position, Quaternion.identity) as GameObject;

			// 5 static plus 5 patrol gives 10; waves 4 and above all share this opening set.
			SpawnerManager.ENEMIES_GENERATED=10;
		}
	}
}
