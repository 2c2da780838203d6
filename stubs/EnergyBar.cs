// Stand-in for the Energy Bar Toolkit's EnergyBar component (third-party, not available here):
// it keeps the bar's value and draws nothing.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent;
	public int valueMin = 0;
	public int valueMax = 100;

	// The value as a fraction of the range, 0 to 1.
	public float ValueF
	{
		get { return (valueCurrent - valueMin) / (float)(valueMax - valueMin); }
		set { valueCurrent = valueMin + (int)System.Math.Round(value * (valueMax - valueMin)); }
	}
}
