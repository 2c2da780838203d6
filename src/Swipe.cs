/*
 * Declares a nine-value TouchPosition enum and a casthit record.
 */
using UnityEngine;

public enum TouchPosition{Top,Middle,Bottom,TopLeft,TopRight,MiddleLeft,MiddleRight,BottomLeft,BottomRight};

internal struct casthit{
	public int index;
	public float distance;
	public string name; 
}
