// The engine's part, not the game's: it loads a level, runs its frames and takes typed commands for
// the player's and the screen's part, printing one status line after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using EnergyBarToolkit;

public static class Program
{
	/// <summary>
	/// One frame is 1/30 s of game time, so "frames 30" advances one second at a time scale of 1.
	/// </summary>
	public const float Frame = 1f / 30;
	const string Help = "commands: frames N | key UpArrow|DownArrow|LeftArrow|RightArrow N | click Pause|Resume|Restart|Retry|Menu|Continue | move N | shoot | slider V | show | level N | quit";

	public static void Main(string[] args)
	{
		// The first argument picks the starting level and defaults to 1. Its status line is
		// printed before any input is read.
		Console.WriteLine(Command("level " + (args.Length > 0 ? args[0] : "1")));
		// Input ends at end of input or at a line that is "quit" once trimmed.
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit"; )
			Console.WriteLine(Command(line));
	}

	public static string Command(string line)
	{
		// Runs of spaces are collapsed, but tabs are not separators.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var verb = words.Length > 0 ? words[0] : "";
		var arg = words.Length > 1 ? words[1] : "";
		try
		{
			// These verbs need a game, so the check runs before the switch. frames, key and level
			// work in any level.
			if (!Levels.Manager && "click move shoot slider show".Split(' ').Contains(verb))
				return "no game in this level\n" + Status();
			switch (verb)
			{
				case "frames":
					Host.Frames(int.Parse(arg), Frame);
					break;
				case "key":
					// An unknown key name throws ArgumentException, which ends in the help text.
					// The key is held only for the frames run by this command.
					var key = Enum.Parse<KeyCode>(arg);
					Input.held.Add(key);
					Host.Frames(int.Parse(words.Length > 2 ? words[2] : ""), Frame);
					Input.held.Remove(key);
					break;
				case "click":
					if (!OnScreen(arg))
						return "the " + arg + " button is not on screen\n" + Status();
					// The button name is turned into a GameManager method name: "Pause" calls
					// PauseButton. OnScreen has already refused any other name.
					typeof(GameManager).GetMethod(arg + "Button").Invoke(Levels.Manager, null);
					break;
				case "move":
					Levels.Manager.Movement(int.Parse(arg));
					break;
				case "shoot":
					if (!Shoot())
						return "no enemy to shoot\n" + Status();
					break;
				case "slider":
					// The invariant culture makes "0.5" parse the same on every system.
					Levels.Slider.normalizedValue = float.Parse(arg, CultureInfo.InvariantCulture);
					// The Slider here raises no event when normalizedValue is set, so the bar's
					// handler is called directly.
					Levels.Slider.GetComponent<EnergyBarUGUISlider>().OnValueChanged();
					break;
				case "show":
					return Show() + Status();
				case "level":
					Levels.Load(int.Parse(arg));
					break;
				default:
					return Help;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException)
		{
			// Unparseable numbers and unknown key names both end here.
			return Help;
		}
		// A button that loads a level takes effect before the next frame.
		if (Application.isLoadingLevel)
			Host.Frames(1, Frame);
		return Status();
	}

	// Which dialog holds each button.
	static bool OnScreen(string button)
	{
		// A name that no case lists gives false, so click refuses it.
		var m = Levels.Manager;
		switch (button)
		{
			case "Pause": return m.GameGUI.activeSelf;
			case "Resume": case "Restart": return m.PauseDialog.activeSelf;
			case "Continue": return m.LevelClearDialog.activeSelf;
			case "Retry": return m.LevelFailDialog.activeSelf;
			// Menu sits on all three dialogs and is on screen when any of them shows.
			case "Menu": return m.PauseDialog.activeSelf || m.LevelClearDialog.activeSelf || m.LevelFailDialog.activeSelf;
		}
		return false;
	}

	// The player's shot: the nearest live enemy dies and leaves a dead body where it stood.
	static bool Shoot()
	{
		var player = Levels.Manager.Player.position;
		// FindObjectsOfType sees active objects only, so enemies inside the inactive Prefabs are
		// never chosen. Distance is straight-line and includes height.
		var enemy = UnityEngine.Object.FindObjectsOfType<EnemyAI>().OrderBy(e => (e.transform.position - player).magnitude).FirstOrDefault();
		if (!enemy)
			return false;
		// The dead body is cloned from the DeadBody prefab at the enemy's position, and its Count
		// component makes Show list it.
		UnityEngine.Object.Instantiate(Levels.DeadBody, enemy.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(enemy.gameObject);
		// The shot's time is recorded in GameManager.LAST_FIRE.
		GameManager.LAST_FIRE = Time.time;
		return true;
	}

	public static string Status()
	{
		// For example: "t=1.03 level=Level1 wave=1".
		var status = string.Format(CultureInfo.InvariantCulture, "t={0:F2} level={1} wave={2}", Time.time, Application.loadedLevelName, SpawnerManager.WAVE);
		var m = Levels.Manager;
		// Without a game only time, level and wave are shown.
		if (!m)
			return status;
		// Only the dialogs that are themselves active are named, in the order HUD, pause, clear,
		// fail.
		var dialogs = new[] { m.GameGUI, m.PauseDialog, m.LevelClearDialog, m.LevelFailDialog }.Where(d => d.activeSelf).Select(d => d.name);
		return status + string.Format(CultureInfo.InvariantCulture,
			" health={0} bar={1} score={2} enemies={3} kills={4}/{5} dialogs={6} timeScale={7} radar={8} banner={9} interstitials={10} player={11}",
			GameManager.PlayerHealth, Levels.HealthBar.valueCurrent, Levels.Score.text, Levels.Enemies.text,
			SpawnerManager.ENEMIES_KILLED, SpawnerManager.ENEMIES_TO_BEKILLED, string.Join(",", dialogs), Time.timeScale,
			Levels.Radar.enabled ? "on" : "off", GoogleMobileAdsDemoScript.bannerShown ? "shown" : "hidden",
			GoogleMobileAdsDemoScript.interstitialsShown, m.Player.position);
	}

	static string Show()
	{
		var text = new StringBuilder();
		foreach (var e in UnityEngine.Object.FindObjectsOfType<EnemyAI>())
			text.AppendLine("enemy " + e.gameObject.name + " at " + e.transform.position + " bullets " + e.Bullets);
		foreach (var p in UnityEngine.Object.FindObjectsOfType<PoliceAI>())
			text.AppendLine("police " + p.gameObject.name + " at " + p.transform.position + " bullets " + p.Bullets);
		foreach (var c in UnityEngine.Object.FindObjectsOfType<Count>())
			text.AppendLine("dead body at " + c.transform.position);
		var d = Levels.WaveDialog;
		// The wave dialog's three texts are shown in the order wave, target, message.
		text.AppendLine("wave dialog: " + d.wave.text + " | " + d.target.text + " | " + d.message.text);
		foreach (var bar in UnityEngine.Object.FindObjectsOfType<EnergyBar>())
			text.AppendLine("bar " + bar.gameObject.name + " " + bar.valueCurrent);
		text.AppendLine("helicopter at " + Levels.Helicopter.position + ", MovementLeft " + GameManager.MovementLeft);
		return text.ToString();
	}
}
