/*
 * Fills a wave announcement from SpawnerManager's WAVE and ENEMIES_TO_BEKILLED each time the
 * dialog is enabled, scaling font sizes to screen width and picking a message at random from six
 * cases; disabling it removes a Point component from the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetWaveDialog : MonoBehaviour {

	public Text message;
	public Text target;
	public Text wave;
	void OnEnable(){
		// Sizes follow screen width and are truncated: at 1280 pixels wide the three texts get 32,
		// 44 and 57.
		message.fontSize = (int)(Screen.width * 0.025);
		target.fontSize = (int)(Screen.width * 0.035);
		wave.fontSize = (int)(Screen.width * 0.045);

		wave.text = "Wave " + SpawnerManager.WAVE + "!";
		target.text = "Target :" + SpawnerManager.ENEMIES_TO_BEKILLED + " Enemies";
		message.text = getMessage();

	}

	void OnDisable(){
		Destroy (gameObject.GetComponent<Point>());
	}

	string getMessage()
	{
		// Random.Range with integers excludes the upper bound, so val is 0 to 5.
		int val=Random.Range (0,6);
	switch(val){
		case 0:
			return "Your City is under attack, Save you city and be a Hero!";
			
		case 1:
			return "Nice Work Commander, we need further help to get them down!";
			
		case 2:
			return "Great Soldier, You can clean the city from these freeks!";
			
		case 3:
			return "Bingo you are bang on target, Hit them hard!";
			
		case 4:
			return "Great Soldier, You can clean the city from these freeks!";
			
		case 5:
			return "Yor Swat Police Needs More Help, Give them cover!";
			
		default:
			break;
	}
	
	return string.Empty;
}

}
