using UnityEngine;

public class RagdollForce : MonoBehaviour {
	
	public Vector3 startingVelocity = Vector3.zero;
	// Use this for initialization
	void Start () 
	{
		// Every child Rigidbody gets the same velocity, so the ragdoll moves as one body.
		Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody> ();
		foreach(Rigidbody r in rigidbodies)
		{
			r.velocity = startingVelocity;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
