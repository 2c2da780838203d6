// Stand-in for the third-party radar component that draws arrows to off-screen targets (a renderer,
// not available here): a plain component that is only switched on and off.
using UnityEngine;

public class RadarArrows : MonoBehaviour
{
}
