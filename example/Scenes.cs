/*
 * Builds a scene's objects when the engine loads it by name. Every scene starts with an ADManager
 * object; Splash gets a loader set to go to Menu, Menu gets the shop objects, and any other name,
 * Level1 to Level5 alike, builds the race. The engine holds back Awake, OnEnable and OnDisable
 * while Build runs, so references wired here after AddComponent are in place when the scripts
 * wake. Objects wake, and later get Start and Update, in the order they are made here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as the editor loads it: its objects, their components, tags and the references
/// set in the inspector. The hierarchy is flat, so each script sits on the object that is switched.
/// </summary>
public static class Scenes
{
	public static void Build(string scene)
	{
		Make("ADManager").AddComponent<ADManager>();
		if (scene == "Splash")
			Make("Splash").AddComponent<MenuLoaderAfterSplash>().SceneName = "Menu";
		else if (scene == "Menu")
			BuildMenu();
		else
			BuildRace();
		// Tests count this line to see how often a scene loads.
		Debug.Log("Loaded scene " + scene);
	}

	static void BuildMenu()
	{
		var panel = Make("MenuShopPanel");
		// The panel's script and the ScrollRect it holds sit on the same object.
		panel.AddComponent<InappSceneFirstTimeAnim>().PanelRect = panel.AddComponent<ScrollRect>();
		Make("HandHint").AddComponent<InappHandManager>();
		Make("Shop").AddComponent<InappPurchases>();
	}

	static void BuildRace()
	{
		var manager = Make("GameManager").AddComponent<Game_Manager_CS>();
		var car = Make("PlayerCar");
		car.AddComponent<PlayerCarAI_CS>();
		var path = car.AddComponent<hoMove>();
		car.AddComponent<LaneChanger>();
		car.AddComponent<LaneChangeAnimSpeedManager>().LCM = car.AddComponent<LapCountManager>();
		// Player hangs under the car through its transform parent, while the flat object list
		// still holds it as its own object.
		manager.player = Make("Player");
		manager.player.transform.parent = car.transform;

		// These tags are matched as exact strings, and the stub searches only active objects, so
		// their spelling must stay as written.
		Make("HeadPart", "HeadPart").AddComponent<WeaponController>();
		Make("RocketButton", "RocketLauncher");
		Make("BoostParticlesR", "BoostPartclesR");
		Make("BoostParticlesL", "BoostPartclesL");
		manager.boostParticlesRed = Make("BoostParticlesRed");

		manager.PlayScreenObjects = Make("PlayScreen");
		// Screens other than PlayScreen start inactive; because the load is under way, switching
		// them off sends no OnDisable.
		manager.PauseScreenObjects = Make("PauseScreen", active: false);
		manager.LevelCompleteObjects = Make("LevelCompleteScreen", active: false);
		manager.LevelCompleteObjects.AddComponent<EnableOtherObjectOnEnable>().ObjectToEnable = Make("NextButton", active: false);
		manager.LevelFailedObjects = Make("LevelFailedScreen", active: false);
		manager.ReviveObjects = Make("ReviveScreen", active: false);
		manager.InAppObjects = Make("InAppScreen", active: false);
		manager.InAppObjects.AddComponent<InappGamePlayScene>().PanelRect = Make("InAppPanel").AddComponent<ScrollRect>();
		manager.InAppObjects.AddComponent<InappPurchases_Multiple>();

		var shootButton = Make("ShootButton");
		shootButton.AddComponent<Button>();
		manager.shootSlider = Make("ShootBar");
		manager.shootSlider.AddComponent<Image>();
		manager.shootSlider.transform.parent = shootButton.transform;
		manager.LoadingObjects = Make("Loading", active: false);
		manager.LoadingText = Make("LoadingText").AddComponent<Text>();

		var driver = Make("OpponentDriver");
		driver.AddComponent<SkinnedMeshRenderer>();
		var colors = driver.AddComponent<DriverColorManagerOpp>();
		colors.HelmetRenderer = Make("OpponentHelmet").AddComponent<SkinnedMeshRenderer>();
		colors.Mat1 = new Material { name = "Mat1" };
		colors.Mat2 = new Material { name = "Mat2" };
		colors.Mat3 = new Material { name = "Mat3" };
		colors.Mat4 = new Material { name = "Mat4" };
		colors.Mat5 = new Material { name = "Mat5" };
		colors.Mat6 = new Material { name = "Mat6" };

		var dust = Make("Dust");
		dust.AddComponent<ParticleSystem>();
		dust.AddComponent<DustIntensityManager>().PlayerHomove = path;
		var beep = Make("Beep");
		beep.AddComponent<LowHealthBeepManager>().MyAudio = beep.AddComponent<AudioSource>();
		Make("ReviveTimeImage").AddComponent<ReviveCancelManagerCS>().RevInappDialog = Make("ReviveInappDialog");
	}

	static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		var made = new GameObject(name) { tag = tag };
		made.SetActive(active);
		return made;
	}
}
