/*
 * Moves the object along world X and Z with the arrow keys at Speed units per second; opposite
 * keys held together cancel out.
 */
using UnityEngine;

public class SimpleController : MonoBehaviour {
		
	public float Speed = 3f;
	
	void Start () {
		
	}

	void Update () {
						if(Input.GetKey(KeyCode.UpArrow))
						transform.position += new Vector3(0f, 0f, 1f)*Speed*Time.deltaTime;	
							
						if(Input.GetKey(KeyCode.DownArrow))
						transform.position += new Vector3(0f, 0f, -1f)*Speed*Time.deltaTime;	
								
						if(Input.GetKey(KeyCode.LeftArrow))
						transform.position += new Vector3(-1f, 0f, 0f)*Speed*Time.deltaTime;	
								
						if(Input.GetKey(KeyCode.RightArrow))
						transform.position += new Vector3(1f, 0f, 0f)*Speed*Time.deltaTime;	
	}

}
