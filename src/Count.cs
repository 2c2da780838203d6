/*
 * Adds a Point display using the two skins and a value of 10, then raises the shared kill count
 * two seconds later.
 */
using UnityEngine;

public class Count : MonoBehaviour {

	public GUISkin PSkin;
	public GUISkin PSkinShadow;

	// Use this for initialization
	void Start () {
		Point pointGUI = gameObject.AddComponent<Point>();

		pointGUI.PointSkin = PSkin;
		pointGUI.PointSkinShadow = PSkinShadow;
		pointGUI.Point = 10f;
		Invoke ("CountEnemy", 2);
	}
		
		void CountEnemy()
		{
						SpawnerManager.ENEMIES_KILLED++;		
		}
}
