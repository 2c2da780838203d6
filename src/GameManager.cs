/*
 * Drives the in-level HUD and the pause, level-clear and level-fail dialogs by polling static
 * flags on SpawnerManager and on this class. Start resets health and those flags, and reloads the
 * saved score. Update copies PlayerHealth and PlayerScore into the HUD every frame, and switches
 * dialogs once LEVEL_CLEARED or GAMEOVER is set. The public button methods change time scale,
 * audio, ad banners and PlayerPrefs, or reload a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour {

	public GameObject PauseDialog;
	public GameObject LevelClearDialog;
	public GameObject LevelFailDialog;
	public GameObject GameGUI;
	public Transform Player;
	private EnergyBar health;
	private Text score;
	private Text enemy;
	public static float PlayerHealth = 100f;
	
	public static float PlayerScore;
	
	public GameObject actionCamera;
	
	/// <summary>
	/// Limits the audio pause and ad calls to the first frame the level-clear or game-over branch
	/// is reached. ContinueButton sets it back to true.
	/// </summary>
	private bool showOnce = true;
	public static int MovementLeft;
	
	public static float LAST_FIRE;

	RadarArrows arrow;
	
		
	// Use this for initialization
	void Start () {
		arrow =Camera.main.GetComponent<RadarArrows>();
		health = GameObject.Find ("Canvas/HUD/HealthBar").GetComponent<EnergyBar>();
		score = GameObject.Find ("Canvas/HUD/Score").GetComponent<Text>();
		enemy = GameObject.Find ("Canvas/HUD/enemy").GetComponent<Text>();
		score.fontSize = (int)(Screen.width * 0.03f);
		enemy.fontSize = (int)(Screen.width * 0.03f);
		PlayerScore = PlayerPrefs.GetFloat("SCORE", 0);
		
		Time.timeScale = 1f;
		
		GoogleMobileAdsDemoScript.HideBanner();
		
		health.valueCurrent = 100;
		PlayerHealth = 100;
		SpawnerManager.GAMEOVER = false;
		SpawnerManager.GAME_PAUSED = false;
		SpawnerManager.LEVEL_CLEARED = false;		
	
	}
		
	// Update is called once per frame
	void Update () {
		
		// Radar arrows appear only after more than 10 seconds have passed since LAST_FIRE. With
		// LAST_FIRE at 5, they turn on once Time.time passes 15. After a level is cleared, each
		// frame resets LAST_FIRE, which keeps the arrows hidden.
		if(Time.time - LAST_FIRE > 10f)
			arrow.enabled = true;
		else
			arrow.enabled = false;
		
		// The cast truncates, so a health of 0.6 shows as 0 and already triggers game over.
		health.valueCurrent = (int) PlayerHealth;
		if(health.valueCurrent <= 0)
			SpawnerManager.GAMEOVER = true;
		
		score.text = ""+((int) PlayerScore);
		enemy.text = ""+(SpawnerManager.ENEMIES_TO_BEKILLED - SpawnerManager.ENEMIES_KILLED);
		// Turns on exactly when one enemy remains, for example 9 killed out of 10.
		if(SpawnerManager.ENEMIES_KILLED == SpawnerManager.ENEMIES_TO_BEKILLED -1)
			actionCamera.SetActive(true);
		
		if(SpawnerManager.LEVEL_CLEARED){
			
			LAST_FIRE = Time.time;
			if(showOnce){
			
				audio.Pause();
				GoogleMobileAdsDemoScript.ShowBanner();
				// Integer Random.Range excludes its upper bound, so only 8 or 9 pass: a 2-in-10
				// chance to show an interstitial and request the next one.
				if(Random.Range(0,10) > 7){
					GoogleMobileAdsDemoScript.ShowInterstitial();
					GoogleMobileAdsDemoScript.RequestInterstitial();
				}
				showOnce  = false;
			}
			actionCamera.SetActive(false);
			LevelClearDialog.SetActive(true);
			GameGUI.SetActive(false);
		}
			
		
		if(SpawnerManager.GAMEOVER){
			
			if(showOnce){
			
				audio.Pause();
				showOnce = false;
				if(Random.Range(0,10) > 7){
					GoogleMobileAdsDemoScript.ShowInterstitial();
					GoogleMobileAdsDemoScript.RequestInterstitial();
				}
			}
			LevelFailDialog.SetActive(true);
			GameGUI.SetActive(false);
			Time.timeScale = 0f;
		}
	}
	public void ResumeButton(){
		
		audio.Play();
		GoogleMobileAdsDemoScript.HideBanner();
		PauseDialog.SetActive(false);
		GameGUI.SetActive(true);
		SpawnerManager.GAME_PAUSED = false;
		Time.timeScale = 1f;
	}			
	public void RestartButton(){
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void RetryButton(){
		SpawnerManager.NEW_GAME = false;
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void MenuButton(){
		PlayerPrefs.SetInt("HEALTH", (int)PlayerHealth);
		PlayerPrefs.SetFloat("SCORE", PlayerScore);
		PlayerPrefs.Save();
		Application.LoadLevel(0);
	}
	public void ContinueButton(){
		
		audio.Play();
		// Integer Random.Range excludes its upper bound, so at wave 3 this heals 12 to 20, capped
		// at 100.
		PlayerHealth += Random.Range(SpawnerManager.WAVE *4, SpawnerManager.WAVE *7);
		if(PlayerHealth > 100)
			PlayerHealth = 100;
		GoogleMobileAdsDemoScript.HideBanner();
		PlayerPrefs.SetInt("FIRSTLOAD", 0);
		PlayerPrefs.SetFloat("SCORE", PlayerScore);
		PlayerPrefs.Save();
		SpawnerManager.ResetGameData();
		// WAVE is incremented before SetWaveValues receives it, and the new value is saved as
		// "WAVE".
		SpawnerManager.SetWaveValues(SpawnerManager.WAVE += 1);
		PlayerPrefs.SetInt("WAVE", SpawnerManager.WAVE);
		PlayerPrefs.Save();
		SpawnerManager.GENERATE_FIRST = true; 	
		SpawnerManager.LEVEL_CLEARED = false;		
		Time.timeScale = 1f;
		LevelClearDialog.SetActive(false);
		GameGUI.SetActive(true);
		showOnce = true;
		
	}
	
	public void PauseButton(){
	
		audio.Pause();
		GoogleMobileAdsDemoScript.ShowBanner();
		PauseDialog.SetActive(true);
		GameGUI.SetActive(false);
		SpawnerManager.GAME_PAUSED = true;
		Time.timeScale = 0f;
		if(Random.Range(0,10) > 7){
			GoogleMobileAdsDemoScript.ShowInterstitial();
			GoogleMobileAdsDemoScript.RequestInterstitial();
		}
		
	}
	
	public void Movement(int left){
	
		MovementLeft = left;
	
	}
}
