// Stand-in for the third-party points popup shown over a dead enemy (a GUI renderer, not available
// here): it keeps what it would show and draws nothing. A member can't share its class's name, so
// the fields sit in PointPopup.
using UnityEngine;

public class PointPopup : MonoBehaviour
{
	public GUISkin PointSkin;
	public GUISkin PointSkinShadow;
	public float Point;
}

public class Point : PointPopup
{
}
