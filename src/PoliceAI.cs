/*
 * Drives a police unit that, unless SpawnerManager reports the level cleared, paused or over,
 * either runs toward AttackPoint through patrol or faces the tagged target and fires. Shoot counts
 * down Bullets on a timer and raises Reload, which Update turns into a reload animation and a
 * refill.
 */
using UnityEngine;

public class PoliceAI : MonoBehaviour {
	
	public Transform root;
	private CollisionFlags collisionFlags;

	public float dampingLook=6.0f;
	public Transform AttackPoint;
	public float moveSpeed;

	public AnimationClip walkAnim;
	public AnimationClip RunAnim;
	public AnimationClip AttackAnim;
	public AnimationClip DieAnim;
	public AnimationClip ReloadAnim;

	GameObject[] targets;
	Transform target;
	bool attack=true;
	
	float verticalSpeed;
	CharacterController character;



	
	void Start(){
		root.animation[ReloadAnim.name].speed=0.5f;
		// tagname must match a tagged object before Start runs; if none is found the lookup
		// returns null and reading transform throws.
		target=GameObject.FindGameObjectWithTag(tagname).transform;
		character=GetComponent<CharacterController>();
		transform.LookAt(AttackPoint);
	}
	
	void Update()
	{
	
		if (SpawnerManager.LEVEL_CLEARED || SpawnerManager.GAME_PAUSED || SpawnerManager.GAMEOVER){
			return;
		}	
		
		
	if(attack==false){
	
						patrol();
		}
		else{
			transform.LookAt(target);
			// Reload set by Shoot is consumed here in one frame: the reload clip is
			// started, the magazine refilled to 20 and the flag cleared.
			if(Reload==false && !root.animation.IsPlaying(ReloadAnim.name)){
			root.animation.Play(AttackAnim.name);
			Shoot(50f);
			}
			else{
				root.animation[ReloadAnim.name].speed=0.7f;
				root.animation.Play(ReloadAnim.name,PlayMode.StopAll);
				Bullets=20;										
				Reload=false;
			}
		}
		}
		
	bool IsGrounded () {
		// Reads the flags stored by the previous character.Move call in patrol, so it reflects
		// last frame's contact.
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}
	
	void patrol(){
				if (IsGrounded()) {
			verticalSpeed = 0.0f;
		} else {
			// Gravity builds at 20 units per second squared while airborne and resets to zero once
			// grounded.
			verticalSpeed -= 20.0f * Time.deltaTime;
		}
		
		Vector3 attackPosition=AttackPoint.position;
		// Height is flattened so only horizontal distance decides arrival; within 0.5 units attack
		// switches on.
		attackPosition.y=transform.position.y;
		Vector3 dir=attackPosition - transform.position;
		if(dir.magnitude<0.5){
			attack=true;
			transform.LookAt(target);
		root.animation.Play(AttackAnim.name);
		}
		else{
			root.animation.Play(RunAnim.name);
			Quaternion rotation=Quaternion.LookRotation(attackPosition - transform.position);
			transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*dampingLook);	
		collisionFlags=character.Move((dir.normalized *moveSpeed + new Vector3(0, verticalSpeed, 0)) *Time.deltaTime );

		}
			
	}
	public int Bullets=10;
	public float timeBetweenFireShots=1.3f;
	bool Reload=false;
	
	RaycastHit hit;
	public Transform PosGo;
	float curTime;
	public GameObject muzleFlash;
	
	void Shoot(float range){
		if (!audio.isPlaying) {
			audio.Play();
		}
	
		// A curTime of zero means the timer is idle: the first call stamps the time, and a shot
		// fires on the first call at least timeBetweenFireShots later, e.g. stamped at 2.0 s, it
		// fires at 3.3 s or after.
		if (curTime == 0){
			curTime = Time.time;
		}
		
	
		if (Time.time - curTime >= timeBetweenFireShots){
			
			GameObject go=Instantiate(muzleFlash,PosGo.transform.position,PosGo.transform.rotation) as GameObject;
			
			Destroy(go,0.1f);
			// Zero restarts the wait on the next call.
			curTime = 0;
				if(Bullets>0){
					Bullets--;
				}
				else{
					Reload=true;
				}
				
		}
	}
	public string tagname=string.Empty;
	
}
