/*
 * Copies a UI Slider's normalized value into every EnergyBar found at Start, so bars created
 * afterwards are not updated.
 */
using UnityEngine;

namespace EnergyBarToolkit 
{
	public class EnergyBarUGUISlider : MonoBehaviour 
	{

		private EnergyBar[] allBars;

		void Start () 
		{
			allBars = GameObject.FindObjectsOfType<EnergyBar>();
		}

		public void OnValueChanged() 
		{
			var slider = GetComponent<UnityEngine.UI.Slider>();
			float value = slider.normalizedValue;

			for (int i = 0 ; i < allBars.Length; ++i) 
			{
				var energyBar = allBars[i];
				energyBar.ValueF = value;
			}
		}
	}
}
