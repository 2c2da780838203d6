/*
 * Drives an enemy that runs to a named attack point, then stands and fires at the object named by
 * targetTag. Update does nothing while the level is cleared, paused or over. Until arrival it
 * calls patrol, which moves the CharacterController and sets attack once within 0.5 units. Then
 * Shoot lowers the shared player health on a timer and spends Bullets, setting Reload, which
 * Update handles by playing the reload clip and refilling.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

	private CollisionFlags collisionFlags;
	private Transform AttackPoint;
	public float moveSpeed;
	public AnimationClip walkAnim;
	public AnimationClip RunAnim;
	public AnimationClip AttackAnim;
	public AnimationClip DieAnim;
	public AnimationClip ReloadAnim;
	
	private Transform target;
	private float verticalSpeed;
	private CharacterController character;
	private bool attack;
	private bool Reload;
	private RaycastHit hit;
	public Transform PosGo;
	public float dampingLook = 6;
	private float curTime;
	public GameObject muzleFlash;
	public int Bullets = 5;
	public float timeBetweenFireShots = 1.3f;
	public string targetTag = string.Empty;
	public string AttackPointName = string.Empty;
	
	// Use this for initialization
	void Start () {
		// Both lookups go by object name, so the scene needs objects with exactly these names or
		// the transform access fails.
		AttackPoint  = GameObject.Find (AttackPointName).transform;
		target = GameObject.Find (targetTag).transform;
		character = GetComponent <CharacterController> ();
		transform.LookAt (AttackPoint);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (SpawnerManager.LEVEL_CLEARED || SpawnerManager.GAME_PAUSED || SpawnerManager.GAMEOVER)
						return;
		
		if (!attack)
						patrol ();
				else {
						if (!Reload && !animation.IsPlaying (ReloadAnim.name)) {
								animation.Play (AttackAnim.name);		
								Shoot (50f);  //Range attack
						} else {
								
								animation [ReloadAnim.name].speed = 0.7f;
								animation.Play (ReloadAnim.name, PlayMode.StopAll);
								Bullets = 20;
								Reload = false;
						}
				}
}

bool IsGrounded () {
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
}

void patrol () {
		
				if (IsGrounded ()) {
						verticalSpeed = 0;
				} else {
						// Gravity of 20 units per second squared builds up while airborne;
						// collisionFlags comes from the previous frame's Move.
						verticalSpeed -= 20 * Time.deltaTime;
				}

				Vector3 AttackPositionTransformed = AttackPoint.position;
				// Flattening the height makes the 0.5 arrival test and the turn purely horizontal.
				AttackPositionTransformed.y = transform.position.y;

				Vector3 deltaPosition = AttackPositionTransformed - transform.position;
				if (deltaPosition.magnitude < 0.5f) {
						attack = true;
						transform.LookAt(target);

						animation.Play (AttackAnim.name);
				}
				else
				{
						animation.Play (RunAnim.name);
						Quaternion rotation = Quaternion.LookRotation (AttackPositionTransformed - transform.position);
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * dampingLook); 
						collisionFlags = character.Move((deltaPosition.normalized * moveSpeed + new Vector3(0, verticalSpeed, 0)) * Time.deltaTime);
				}
	}
	
	
	void Shoot(float range)
	{
		
		//A sound to the moment fire is triggered
		if (!audio.isPlaying) {
						audio.Play ();		
				}
		
		
		// Zero marks a fresh wait; starting at time 10.0 with the default 1.3 gap, the hit lands
		// at 11.3 or later.
		if (curTime == 0)
						curTime = Time.time;
	
	if (Time.time - curTime >= timeBetweenFireShots) {		
						
						GameManager.PlayerHealth -= 0.5f;		
						
						GameObject flash = (GameObject)Instantiate (muzleFlash, PosGo.transform.position, PosGo.transform.rotation);
						Destroy(flash, 0.1f);
						curTime = 0;
						// With the default 5 Bullets, five hits count down to zero and the sixth
						// sets Reload.
						if(Bullets > 0)
							Bullets = Bullets - 1;
						else
							Reload = true;
				}
	}


}
