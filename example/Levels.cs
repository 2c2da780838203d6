// The engine's part, not the game's: builds each level in code the way its scene holds it, every
// object named as the scripts look it up.
using UnityEngine;
using UnityEngine.UI;
using EnergyBarToolkit;

public static class Levels
{
	// What the host reads and drives in the level that is loaded.
	public static GameManager Manager;
	/// <summary>
	/// Common reassigns every one of these fields on each load of Level1 or Level2. Menu builds
	/// nothing, so after it loads they still point at the destroyed objects of the last level, and
	/// those test false. Program relies on that, through Manager, to tell that no game is loaded.
	/// </summary>
	public static SetWaveDialog WaveDialog;
	public static EnergyBar HealthBar;
	public static Text Score, Enemies;
	public static RadarArrows Radar;
	public static Slider Slider;
	public static Transform Helicopter;
	public static GameObject DeadBody;

	/// <summary>
	/// prefabs is the inactive parent under which Unit puts every unit. flash is the single muzzle
	/// flash that all units share. Common sets both, so Common must run before any Unit call.
	/// </summary>
	static GameObject prefabs, flash;
	/// <summary>
	/// The two arrays pair by index, so "DieAnim" gets a clip of 1.5 s. Each name is also the AI
	/// field that Unit fills by reflection, so a name must match that field exactly.
	/// </summary>
	static readonly string[] clipFields = { "walkAnim", "RunAnim", "AttackAnim", "DieAnim", "ReloadAnim" };
	static readonly float[] clipLengths = { 1f, 0.8f, 0.5f, 1.5f, 2f };

	static Levels()
	{
		// Registration order gives each level its index: Menu is 0, Level1 is 1 and Level2 is 2.
		// Load(1) therefore builds Level1.
		Application.AddLevel("Menu", () => { });
		Application.AddLevel("Level1", Level1);
		Application.AddLevel("Level2", Level2);
	}

	public static void Load(int level)
	{
		// LoadLevel only marks the load as pending. The frame run next performs it at its start,
		// then calls the new objects' Start and Update, and then moves time on by one Frame.
		Application.LoadLevel(level);
		Host.Frames(1, Program.Frame);
	}

	// Enemies and police.
	static void Level1()
	{
		// Common runs first because it creates prefabs, which every Enemy and Police unit is
		// parented to.
		var spawner = Common().AddComponent<Spawner1>();
		for (int i = 1; i <= 11; i++)
		{
			// The bearings are 30° to 330° in 30° steps. Each spawn point is 30 units out and its
			// attack point 12 units out on the same bearing. For i = 3, 90° gives (1, 0, 0), so
			// the spawn point is (30, 0, 0) and the attack point (12, 0, 0).
			var way = Around(i * 30);
			Set(spawner, "instPoint" + i, Make("InstPoint" + i, null, way * 30).transform);
			Set(spawner, "Enemy" + i, Enemy("Enemy" + i, "AttackPoint" + i, way * 12));
		}
		for (int i = 1; i <= 6; i++)
		{
			// The police points form a row at z = -3, with x = 2i - 7: -5, -3, -1, 1, 3, 5.
			Set(spawner, "PPoint" + i, Make("PPoint" + i, null, new Vector3(2 * i - 7, 0, -3)).transform);
			var police = Unit<PoliceAI>("Police" + i);
			police.tagname = "Enemy";
			police.root = police.transform;
			Set(spawner, "Police" + i, police.gameObject);
		}
	}

	// Static enemies, which stand at their attack points, and patrol enemies, which walk to theirs.
	static void Level2()
	{
		var spawner = Common().AddComponent<Spawner2>();
		for (int i = 1; i <= 5; i++)
		{
			// Static enemies sit at 60° to 300°, and their spawn and attack points are the same
			// point 15 units out, so they have no distance to walk. Patrol enemies sit 30° further
			// round, at 90° to 330°, and walk from 30 units in to 12.
			var way = Around(i * 60);
			Set(spawner, "staticInstPoint" + i, Make("StaticPoint" + i, null, way * 15).transform);
			Set(spawner, "staticEnemy" + i, Enemy("StaticEnemy" + i, "StaticAttack" + i, way * 15));
			way = Around(i * 60 + 30);
			Set(spawner, "patInstPoint" + i, Make("PatrolPoint" + i, null, way * 30).transform);
			Set(spawner, "patEnemy" + i, Enemy("PatrolEnemy" + i, "PatrolAttack" + i, way * 12));
		}
	}

	// Cameras, canvas, player, helicopter, the GameManager and the prefabs that every level shares.
	static GameObject Common()
	{
		// The "MainCamera" tag is what Camera.main matches, as long as the camera stays enabled.
		var camera = Make("Main Camera", null, new Vector3(0, 10, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Radar = camera.AddComponent<RadarArrows>();
		// The action camera starts inactive. GameManager gets it below so that it can be switched
		// on later.
		var actionCamera = Make("ActionCamera", null, new Vector3(0, 3, -5));
		actionCamera.AddComponent<Camera>();
		actionCamera.SetActive(false);

		var canvas = Make("Canvas", null);
		// Children are parented by name under Canvas/HUD, so a path such as "Canvas/HUD/Score"
		// finds them with GameObject.Find.
		var hud = Make("HUD", canvas);
		HealthBar = Make("HealthBar", hud).AddComponent<EnergyBar>();
		Score = Make("Score", hud).AddComponent<Text>();
		Enemies = Make("enemy", hud).AddComponent<Text>();
		WaveDialog = Make("WaveDialog", hud).AddComponent<SetWaveDialog>();
		WaveDialog.message = Make("Message", WaveDialog.gameObject).AddComponent<Text>();
		WaveDialog.target = Make("Target", WaveDialog.gameObject).AddComponent<Text>();
		WaveDialog.wave = Make("Wave", WaveDialog.gameObject).AddComponent<Text>();
		var slider = Make("Slider", canvas);
		Slider = slider.AddComponent<Slider>();
		// The slider and its bar adapter sit on one object, because Program reaches the adapter
		// through the Slider's GetComponent.
		slider.AddComponent<EnergyBarUGUISlider>();

		var player = Make("Player", null);
		player.tag = "Player";
		player.AddComponent<SimpleController>();
		Helicopter = Make("Helicopter", null, new Vector3(0, 20, 0)).transform;
		Helicopter.gameObject.AddComponent<GoCircles>();

		var game = Make("GameManager", null);
		Manager = game.AddComponent<GameManager>();
		Manager.GameGUI = hud;
		// Each dialog starts inactive, so only the HUD shows at first.
		Manager.PauseDialog = Dialog("PauseDialog", canvas);
		Manager.LevelClearDialog = Dialog("LevelClearDialog", canvas);
		Manager.LevelFailDialog = Dialog("LevelFailDialog", canvas);
		Manager.Player = player.transform;
		Manager.actionCamera = actionCamera;
		game.AddComponent<AudioSource>();
		// SpawnerManager's Awake resets the kill counts and sets the current wave's target, so
		// every level load restarts the wave.
		game.AddComponent<SpawnerManager>();

		prefabs = Make("Prefabs", null);
		// Everything under this inactive object is skipped by FindObjectsOfType, Start and Update.
		// A clone copies only its own active flag and has no parent, so it runs.
		prefabs.SetActive(false);
		flash = Make("MuzzleFlash", prefabs);
		DeadBody = Make("DeadBody", prefabs);
		// Count marks a dead body, and Program's Show lists dead bodies by this component.
		var count = DeadBody.AddComponent<Count>();
		count.PSkin = new GUISkin();
		count.PSkinShadow = new GUISkin();
		DeadBody.AddComponent<RagdollForce>().startingVelocity = new Vector3(0, 2, -4);
		Make("Spine", DeadBody, new Vector3(0, 1, 0)).AddComponent<Rigidbody>();
		Make("Head", DeadBody, new Vector3(0, 1.7f, 0)).AddComponent<Rigidbody>();
		// The spawner object is returned empty, because each level adds its own spawner script to
		// it.
		return Make("Spawner", null);
	}

	// An enemy prefab and the attack point that it walks to.
	static GameObject Enemy(string name, string attackPoint, Vector3 attackAt)
	{
		// The attack point is a separate root object. The AI only receives its name.
		Make(attackPoint, null, attackAt);
		var ai = Unit<EnemyAI>(name);
		ai.gameObject.tag = "Enemy";
		ai.AttackPointName = attackPoint;
		ai.targetTag = "Player";
		ai.moveSpeed = 3;
		return ai.gameObject;
	}

	// A prefab with its AI, clips, gun and muzzle flash; gives the AI.
	static T Unit<T>(string name) where T : MonoBehaviour, new()
	{
		var unit = Make(name, prefabs);
		var ai = unit.AddComponent<T>();
		var animation = unit.AddComponent<Animation>();
		for (int i = 0; i < clipFields.Length; i++)
		{
			// Each clip is added to the Animation under its field's name and is also stored in
			// that field, so name and field stay the same.
			var clip = new AnimationClip { name = clipFields[i], length = clipLengths[i] };
			animation.AddClip(clip, clip.name);
			Set(ai, clipFields[i], clip);
		}
		unit.AddComponent<AudioSource>();
		unit.AddComponent<CharacterController>();
		// The Gun child sits 1.5 up and 0.5 forward of the unit. Its transform goes into PosGo.
		Set(ai, "PosGo", Make("Gun", unit, new Vector3(0, 1.5f, 0.5f)).transform);
		Set(ai, "muzleFlash", flash);
		return ai;
	}

	static GameObject Dialog(string name, GameObject canvas)
	{
		var dialog = Make(name, canvas);
		dialog.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// The position is set before parenting. Positions here are world positions, so parenting does
	/// not shift the object.
	/// </summary>
	static GameObject Make(string name, GameObject parent, Vector3 at = default(Vector3))
	{
		var go = new GameObject(name);
		go.transform.position = at;
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	// The unit vector on the ground at that many degrees around the player.
	static Vector3 Around(float degrees)
	{
		// Sine goes to x and cosine to z. So 0° gives (0, 0, 1), 90° gives (1, 0, 0) and 180°
		// gives (0, 0, -1): clockwise seen from above.
		return new Vector3(Mathf.Sin(degrees * Mathf.Deg2Rad), 0, Mathf.Cos(degrees * Mathf.Deg2Rad));
	}

	static void Set(object target, string field, object value)
	{
		// Only public instance fields are found. An unknown name makes GetField return null and
		// the SetValue call throw NullReferenceException. A value of the wrong type throws
		// ArgumentException.
		target.GetType().GetField(field).SetValue(target, value);
	}
}
