/*
 * Moves the object around a horizontal circle of radius distance centred on its starting position,
 * advancing speed degrees per second.
 */
using UnityEngine;

namespace EnergyBarToolkit
{
	public class GoCircles : MonoBehaviour 
	{
		public float distance = 3;
		public float speed = 100;

		private Vector3 startPosition;
		private float angle = 0;

		void Start () 
		{
			startPosition = transform.position;
		}

		void Update () 
		{
			var x = Mathf.Cos(Mathf.Deg2Rad * angle) * distance;
			var y = Mathf.Sin(Mathf.Deg2Rad * angle) * distance;
			transform.position = startPosition + new Vector3(x, 0, y);
			angle += Time.deltaTime * speed;
		}
	}
}
