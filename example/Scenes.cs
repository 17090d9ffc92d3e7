// The host's part: the game's scenes and prefabs live in the Unity editor, which is not here. Each scene is built in code,
// with the fields that the scripts expect set as the editor's inspector would; the prefabs are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Recreates each scene's objects by name when the engine asks, so the scripts find the names,
/// hierarchy and references they look up at run time.
/// </summary>
public static class Scenes
{
	// Loads the scene and plays the frame that starts it.
	public static void Start(string scene)
	{
		// This must be set before the first Frame, because LoadScene only records the name and
		// Frame then calls buildScene with it.
		Engine.buildScene = Build;
		SceneManager.LoadScene(scene);
		// This first frame builds the pending scene and then runs Start, FixedUpdate and Update on
		// what was built.
		Engine.Frame();
	}

	public static void Build(string scene)
	{
		if (scene == "Intro")
			Intro();
		else if (scene == "playerSelect")
			PlayerSelect();
		else if (scene.StartsWith("Level") && int.TryParse("0" + scene.Substring(5), out int number))
			Level(number);
		else
			Debug.Log("Scene '" + scene + "' couldn't be loaded");
	}

	public static void Intro()
	{
		// Menu scenes pass level 0 as the current level.
		Controllers(0);
		GameObject title = Text("Title", null, "ESCAPE THE SECTOR");
		title.AddComponent<AudioSource>();
		title.AddComponent<AutoType>().sound = new AudioClip { name = "typeClick" };
		GameObject pressStart = Text("PressStart", null, "Choose a level");
		pressStart.AddComponent<CanvasGroup>();
		pressStart.AddComponent<BlinkUI>();
		Make("Links").AddComponent<ExternalLinks>();
		// This builds three level buttons, each handed three inactive star children that its
		// MenuButtonProgress receives as Star1 to Star3.
		for (int number = 1; number <= 3; number++)
		{
			GameObject button = Make("LevelButton" + number);
			MenuButtonProgress progress = button.AddComponent<MenuButtonProgress>();
			progress.levelButtonNum = number;
			progress.Star1 = Make("Star1", button, false);
			progress.Star2 = Make("Star2", button, false);
			progress.Star3 = Make("Star3", button, false);
		}
		GameObject spinner = Make("Spinner");
		spinner.AddComponent<Rigidbody2D>();
		spinner.AddComponent<SpinUI>().spinAmt = 15;
	}

	public static void PlayerSelect()
	{
		Controllers(0);
		GameObject select = Make("PlayerSelect");
		PlayerSelectController controller = select.AddComponent<PlayerSelectController>();
		// One child is made per entry of PlayerSelectController.characters, named after that entry
		// and kept in the same order in characterObjs.
		controller.characterObjs = PlayerSelectController.characters.Select(ship => Make(ship, select)).ToArray();
		controller.TitleText = Text("TitleText", select, "");
		controller.PriceText = Text("PriceText", select, "");
		controller.PriceTextIcon = Make("PriceTextIcon", select);
		controller.BuyBtn = Make("BuyBtn", select);
		controller.BuyBtn.AddComponent<Button>();
		controller.BoughtText = Text("BoughtText", select, "Bought");
		controller.PlayBtn = Make("PlayBtn", select);
		controller.PlayBtn.AddComponent<Button>();
	}

	public static void Level(int number)
	{
		Controllers(number);
		// AddPrefab takes each prefab out of the engine's object list, so it gets no frames,
		// survives scene loads and is reached only through Resources.Load. Every one except Bullet
		// gets a ParticleSystem emitting at 50.
		foreach (string path in new[] { "PlayerExplosions", "StarsParticles", "Bullet", "ExitSparks", "SpecialStatusParticles" })
		{
			GameObject prefab = new GameObject(path);
			if (path != "Bullet")
				prefab.AddComponent<ParticleSystem>().emissionRate = 50;
			Engine.AddPrefab(path, prefab);
		}
		GameObject startLocation = Make("StartLocation");
		startLocation.transform.position = new Vector3(0, 0, -20);
		// Made inactive, so that the fields are set before Awake, as in a scene.
		GameObject gameController = Make("GameController", null, false);
		gameController.AddComponent<GameControllerScript>().StartLocationObj = startLocation;
		gameController.AddComponent<TimerScript>().minutes = 1;
		StartInstructionScript instructions = gameController.AddComponent<StartInstructionScript>();
		instructions.InstructionParent = Make("Instructions", null, false);
		instructions.InstructionStepObjs = new[] { "Slide1", "Slide2", "Slide3" }.Select(slide => Make(slide, instructions.InstructionParent)).ToArray();
		gameController.AddComponent<QuitToMenu>();
		// Activation runs Awake on the four GameController scripts in the order they were added,
		// with every field above already set.
		gameController.SetActive(true);
		GameObject timerText = Text("TimerText", null, "");
		timerText.AddComponent<CanvasGroup>();
		timerText.AddComponent<BlinkUI>();
		GameObject mainCamera = Make("MainCamera");
		mainCamera.transform.position = new Vector3(0, 100, 0);
		mainCamera.AddComponent<Animator>();
		mainCamera.AddComponent<CameraShakeScript>();
		// The player stays inactive until it is placed at the start location, so its scripts wake
		// up already at (0, 0, -20).
		GameObject player = Make("Player", null, false);
		player.AddComponent<Rigidbody>();
		PlayerControllerScript ship = player.AddComponent<PlayerControllerScript>();
		ship.Vfx = Make("Vfx", player);
		ship.fireFrom = Make("FireFrom", player);
		// This puts FireFrom 2 units ahead along the player's local forward axis. Once the player
		// moves to (0, 0, -20), FireFrom's world position follows to (0, 0, -18).
		ship.fireFrom.transform.localPosition = Vector3.forward * 2;
		PlayerMovementScript movement = player.AddComponent<PlayerMovementScript>();
		movement.ParticleThrustL = Make("ThrustL", player);
		movement.ParticleThrustL.AddComponent<ParticleSystem>();
		movement.ParticleThrustR = Make("ThrustR", player);
		movement.ParticleThrustR.AddComponent<ParticleSystem>();
		player.AddComponent<SpecialPlayerEffectScript>();
		player.transform.position = startLocation.transform.position;
		player.SetActive(true);
		GameObject fps = Make("FPS");
		fps.AddComponent<FPS>().TheGUIText = Text("FPSText", fps, "");
		GameObject pickup = Make("Pickup");
		// The pickup sits 40 units ahead of the start location.
		pickup.transform.position = new Vector3(0, 0, 20);
		pickup.AddComponent<SpinScript>().spinY = 90;
	}

	// Every scene holds both controllers; the scripts' own checks decide which copy lives on.
	private static void Controllers(int currentLevel)
	{
		// A LevelsController and a PointsController are built for every scene, each with the child
		// objects and fields those scripts use.
		GameObject levels = Make("LevelsController");
		GameObject loadingDialog = Make("LoadingDialog", levels);
		LevelsController levelsController = levels.AddComponent<LevelsController>();
		levelsController.LoadingDialog = loadingDialog;
		levelsController.currentLevel = currentLevel;
		GameObject points = Make("PointsController");
		GameObject pointsText = Text("PointsText", points, "");
		points.AddComponent<PointsController>().PointsText = pointsText;
	}

	/// <summary>
	/// With no parent, Make creates a root object. Passing false delays Awake for components added
	/// later until SetActive(true).
	/// </summary>
	private static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// This makes a GameObject carrying a Text component that holds the given string, under the
	/// given parent, or as a root when the parent is null.
	/// </summary>
	private static GameObject Text(string name, GameObject parent, string text)
	{
		GameObject made = Make(name, parent);
		made.AddComponent<Text>().text = text;
		return made;
	}
}
