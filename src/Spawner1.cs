/*
 * Spawns each wave's enemies and police from inspector-assigned prefabs and spawn points, keeping
 * SpawnerManager's shared counters in step. Start, and any frame where GENERATE_FIRST is set,
 * place the wave's opening group through GenerateEnemyOnStart, which also creates police and sets
 * ENEMIES_GENERATED to the group size. After that, Update calls GenerateEnemies each frame while
 * fewer enemies have been generated than must be killed, refilling at most one empty enemy slot
 * per call. When ENEMIES_KILLED equals ENEMIES_TO_BEKILLED the level is marked cleared, time is
 * frozen and the police are destroyed.
 */
using UnityEngine;

public class Spawner1 : MonoBehaviour {

	public GameObject Police1;
	public GameObject Police2;
	public GameObject Police3;
	public GameObject Police4;
	public GameObject Police5;
	public GameObject Police6;
	
	public Transform PPoint1;
	public Transform PPoint2;
	public Transform PPoint3;
	public Transform PPoint4;
	public Transform PPoint5;
	public Transform PPoint6;

	public Transform instPoint1;
	public Transform instPoint2;
	public Transform instPoint3;
	public Transform instPoint4;
	public Transform instPoint5;
	public Transform instPoint6;
	public Transform instPoint7;
	public Transform instPoint8;
	public Transform instPoint9;
	public Transform instPoint10;
	public Transform instPoint11;
	
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Enemy8;
	public GameObject Enemy9;
	public GameObject Enemy10;
	public GameObject Enemy11;
	
	/// <summary>
	/// Handles to live enemy instances; a slot compares equal to null again once its object is
	/// destroyed, which is how GenerateEnemies finds a free slot.
	/// </summary>
	private GameObject enemy1;
	private GameObject enemy2;
	private GameObject enemy3;
	private GameObject enemy4;
	private GameObject enemy5;
	private GameObject enemy6;
	private GameObject enemy7;
	private GameObject enemy8;
	private GameObject enemy9;
	private GameObject enemy10;
	private GameObject enemy11;
	
	/// <summary>
	/// Police instances, held so DestroyPolice can remove them when the level clears.
	/// </summary>
	private GameObject pol1;
	private GameObject pol2;
	private GameObject pol3;
	private GameObject pol4;
	private GameObject pol5;
	private GameObject pol6;


	// Use this for initialization
	void Start () {
		GenerateEnemyOnStart (SpawnerManager.WAVE);
	}
	
	// Update is called once per frame
	void Update () {
	
		// While GENERATE_FIRST is true the refill is skipped, so a new wave's opening group is
		// placed below before any refills start on the next frame.
		if (SpawnerManager.ENEMIES_GENERATED < SpawnerManager.ENEMIES_TO_BEKILLED 
		    && SpawnerManager.GENERATE_FIRST == false)
			GenerateEnemies (SpawnerManager.WAVE);
		// This runs on every frame while the counts are equal, so DestroyPolice repeats; its null
		// checks skip police already gone. Setting timeScale to 0 halts time-driven motion, and
		// PoliceAI's Update stops on LEVEL_CLEARED.
		if (SpawnerManager.ENEMIES_KILLED == SpawnerManager.ENEMIES_TO_BEKILLED){
			SpawnerManager.LEVEL_CLEARED = true;
			Time.timeScale = 0;
			DestroyPolice();}
		
		// Clearing the flag right after placing the group makes this happen once per wave.
		if (SpawnerManager.GENERATE_FIRST == true) {
			GenerateEnemyOnStart (SpawnerManager.WAVE);
			SpawnerManager.GENERATE_FIRST = false;
		}
	}

	/// <summary>
	/// Checks the wave's slots in a fixed order and fills only the first empty one, adding one to
	/// ENEMIES_GENERATED; if every slot is occupied nothing happens, so a wave keeps a fixed number
	/// alive. Example for wave 2: with enemy7 alive and enemy2 destroyed, enemy2 respawns at
	/// instPoint2. Wave 1 or below matches no branch, so no refills happen there.
	/// </summary>
	public void GenerateEnemies(int wave){
		
		if (wave == 2) {
			if (enemy7 == null) {
				enemy7 = Instantiate (Enemy7, instPoint7.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy2 == null) {
				enemy2 = Instantiate (Enemy2, instPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy6 == null) {
				// Slot, prefab and spawn point numbers do not always agree: Enemy6 appears at
				// instPoint10.
				enemy6 = Instantiate (Enemy6, instPoint10.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			}
		} else if (wave == 3) {
			if (enemy3 == null) {
				enemy3 = Instantiate (Enemy3, instPoint3.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy5 == null) {
				enemy5 = Instantiate (Enemy5, instPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy8 == null) {
				enemy8 = Instantiate (Enemy8, instPoint8.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			}
			else if (enemy9 == null) {
				enemy9 = Instantiate (Enemy9, instPoint11.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			}
		
			
			
		} else if (wave == 4) {
			if (enemy3 == null) {
				enemy3 = Instantiate (Enemy3, instPoint3.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy1 == null) {
				enemy1 = Instantiate (Enemy1, instPoint1.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy7 == null) {
				enemy7 = Instantiate (Enemy7, instPoint7.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy2 == null) {
				enemy2 = Instantiate (Enemy2, instPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy8 == null) {
				enemy8 = Instantiate (Enemy8, instPoint6.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} 
			
			
			
		} else if (wave > 4) {
			if (enemy1 == null) {
				enemy1 = Instantiate (Enemy1, instPoint1.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy2 == null) {
				enemy2 = Instantiate (Enemy2, instPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy3 == null) {
				enemy3 = Instantiate (Enemy9, instPoint11.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy7 == null) {
				enemy7 = Instantiate (Enemy7, instPoint7.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy5 == null) {
				enemy5 = Instantiate (Enemy5, instPoint2.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy8 == null) {
				enemy8 = Instantiate (Enemy8, instPoint6.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} else if (enemy6 == null) {
				enemy6 = Instantiate (Enemy6, instPoint10.position, Quaternion.identity) as GameObject;
				SpawnerManager.ENEMIES_GENERATED++;
			} 
			
			
		
			
			
		}
		

		
		
	}

	/// <summary>
	/// Fills every slot of the wave at once without null checks, creates police, and sets
	/// ENEMIES_GENERATED to an absolute count: 2, 3, 4, 5 and 7 for waves 1, 2, 3, 4 and 5 or more.
	/// For waves 2 and up these counts equal the number of slots GenerateEnemies cycles through,
	/// e.g. wave 3 uses enemy3, enemy5, enemy8 and enemy9 in both methods.
	/// </summary>
	public void GenerateEnemyOnStart(int wave){
		if (wave == 1) {
			enemy1 = Instantiate (Enemy1, instPoint1.position, Quaternion.identity) as GameObject;
			enemy2 = Instantiate (Enemy2, instPoint2.position, Quaternion.identity) as GameObject;
			GeneratePolice(wave);
			SpawnerManager.ENEMIES_GENERATED = 2;
		} else if (wave == 2) {
				enemy7 = Instantiate (Enemy7, instPoint7.position, Quaternion.identity) as GameObject;
				enemy2 = Instantiate (Enemy2, instPoint2.position, Quaternion.identity) as GameObject;
				enemy6 = Instantiate (Enemy6, instPoint10.position, Quaternion.identity) as GameObject;
				GeneratePolice(wave);
				SpawnerManager.ENEMIES_GENERATED = 3;
			
			} else if (wave == 3) {
				enemy3 = Instantiate (Enemy3, instPoint3.position, Quaternion.identity) as GameObject;
				enemy5 = Instantiate (Enemy5, instPoint2.position, Quaternion.identity) as GameObject;
				enemy8 = Instantiate (Enemy8, instPoint8.position, Quaternion.identity) as GameObject;
				enemy9 = Instantiate (Enemy9, instPoint11.position, Quaternion.identity) as GameObject;
				GeneratePolice(wave);
				SpawnerManager.ENEMIES_GENERATED = 4;
			} else if (wave == 4) {
				enemy3 = Instantiate (Enemy3, instPoint3.position, Quaternion.identity) as GameObject;
				enemy1 = Instantiate (Enemy1, instPoint1.position, Quaternion.identity) as GameObject;
				enemy7 = Instantiate (Enemy7, instPoint7.position, Quaternion.identity) as GameObject;
				enemy2 = Instantiate (Enemy2, instPoint2.position, Quaternion.identity) as GameObject;
				enemy8 = Instantiate (Enemy8, instPoint6.position, Quaternion.identity) as GameObject;
				GeneratePolice(wave);
				SpawnerManager.ENEMIES_GENERATED = 5;
		} else if (wave >=5) {
				// The enemy3 slot holds an Enemy9 instance at instPoint11 here, matching the wave
				// above 4 refill in GenerateEnemies.
				enemy3 = Instantiate (Enemy9, instPoint11.position, Quaternion.identity) as GameObject;
				enemy1 = Instantiate (Enemy1, instPoint1.position, Quaternion.identity) as GameObject;
				enemy7 = Instantiate (Enemy7, instPoint7.position, Quaternion.identity) as GameObject;
				enemy2 = Instantiate (Enemy2, instPoint2.position, Quaternion.identity) as GameObject;
				enemy8 = Instantiate (Enemy8, instPoint6.position, Quaternion.identity) as GameObject;
				enemy5 = Instantiate (Enemy5, instPoint2.position, Quaternion.identity) as GameObject;
				enemy6 = Instantiate (Enemy6, instPoint10.position, Quaternion.identity) as GameObject;
				GeneratePolice(wave);
				SpawnerManager.ENEMIES_GENERATED = 7;
				
			
			
		}
		
		
		
		
		
		
			
	}
	
	/// <summary>
	/// Destroys whichever police handles are still set; slots a wave never filled stay null and are
	/// skipped.
	/// </summary>
	void DestroyPolice(){
		
		if(pol1 !=null){
			Destroy(pol1);
		}
		if(pol2 !=null){
			Destroy(pol2);
		}
		if(pol3 !=null){
			Destroy(pol3);
		}
		if(pol4 !=null){
			Destroy(pol4);
		}
		if(pol5 !=null){
			Destroy(pol5);
		}
		if(pol6 !=null){
			Destroy(pol6);
		}
		
	}
	
	/// <summary>
	/// Uses the same wave thresholds as the enemy methods: exact matches for waves 1 to 4 and one
	/// shared set above 4. Slots a wave leaves unassigned keep their previous value, which
	/// DestroyPolice still reaches.
	/// </summary>
	void GeneratePolice(int w){
		if(w==1){
			pol1=Instantiate(Police1,PPoint1.position,Quaternion.identity)as GameObject;
			pol2=Instantiate(Police3,PPoint3.position,Quaternion.identity)as GameObject;
		}
		else if(w==2){
			pol1=Instantiate(Police1,PPoint1.position,Quaternion.identity)as GameObject;
			pol2=Instantiate(Police2,PPoint2.position,Quaternion.identity)as GameObject;
			pol3=Instantiate(Police3,PPoint3.position,Quaternion.identity)as GameObject;
		}
		else if(w==3){
			pol1=Instantiate(Police1,PPoint1.position,Quaternion.identity)as GameObject;
			pol4=Instantiate(Police4,PPoint4.position,Quaternion.identity)as GameObject;
			pol5=Instantiate(Police5,PPoint5.position,Quaternion.identity)as GameObject;
		}
		else if(w==4){
			pol1=Instantiate(Police1,PPoint1.position,Quaternion.identity)as GameObject;
			// pol3 reuses the Police1 prefab at PPoint1, so two units start on the same point; the
			// same happens above wave 4.
			pol3=Instantiate(Police1,PPoint1.position,Quaternion.identity)as GameObject;
			pol4=Instantiate(Police4,PPoint4.position,Quaternion.identity)as GameObject;
			pol6=Instantiate(Police6,PPoint6.position,Quaternion.identity)as GameObject;
		}
		else if(w>4){
			pol1=Instantiate(Police1,PPoint1.position,Quaternion.identity)as GameObject;
			pol2=Instantiate(Police2,PPoint2.position,Quaternion.identity)as GameObject;
			pol3=Instantiate(Police1,PPoint1.position,Quaternion.identity)as GameObject;
			pol4=Instantiate(Police4,PPoint4.position,Quaternion.identity)as GameObject;
			pol5=Instantiate(Police5,PPoint5.position,Quaternion.identity)as GameObject;
			pol6=Instantiate(Police6,PPoint6.position,Quaternion.identity)as GameObject;
		}
		
		
		
	}
}
