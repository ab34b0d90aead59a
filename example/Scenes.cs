using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from GameObjects, with the fields that the inspector would set.
/// </summary>
public static class Scenes
{
	public const int TruckLevels = 10;

	// Loads scene n the way Unity would on Application.LoadLevel(n).
	public static void Load(int n)
	{
		Engine.SceneBuilder = Build;
		Engine.Load(n);
	}

	static void Build(int n)
	{
		if (n == 0) Menu();
		else if (n == 1) Truck();
		else if (n == 2) Plane();
		else if (n == 4) Timed();
	}

	public static T Get<T>(string name) { return Engine.Get(name).GetComponent<T>(); }

	public static string Shown(string name) { return Get<UITweener>(name).factor == 1 ? "shown" : "hidden"; }

	public static List<GameObject> Stops(int level)
	{
		List<GameObject> stops = new List<GameObject>();
		foreach (Transform kid in Engine.Get("Level" + level).transform)
			if (kid.name == "Stop") stops.Add(kid.gameObject);
		return stops;
	}

	// The truck drives up to a stop and stays in its trigger, as the physics would report it.
	public static void Stay(GameObject stop, float seconds)
	{
		Collider truck = Get<Collider>("Truck");
		truck.transform.position = stop.transform.position - new Vector3(0, 0, 2);
		stop.SendMessage("OnTriggerEnter", truck);
		for (int i = (int)MathF.Round(seconds / Engine.Step); i > 0; i--)
		{
			stop.SendMessage("OnTriggerStay", truck);
			Engine.Frame();
		}
	}

	public static void Leave(GameObject stop) { stop.SendMessage("OnTriggerExit", Get<Collider>("Truck")); }

	public static void Hit(string what) { Engine.Get("Truck").SendMessage("OnCollisionEnter", new Collision { gameObject = Engine.Get(what), relativeVelocity = new Vector3(0, 0, 30) }); }

	static GameObject Make(string name, GameObject parent = null, params Type[] types)
	{
		GameObject g = new GameObject(name, types);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Off(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	// Slides in from above the screen.
	static GameObject Panel(string name, GameObject parent = null)
	{
		GameObject g = Make(name, parent, typeof(TweenPosition));
		g.GetComponent<TweenPosition>().from = g.transform.localPosition = new Vector3(0, 800, 0);
		return g;
	}

	// Slides off the top of the screen.
	static GameObject SlideOut(string name)
	{
		GameObject g = Make(name, null, typeof(TweenPosition));
		g.GetComponent<TweenPosition>().to = new Vector3(0, 800, 0);
		return g;
	}

	// Scales in from nothing.
	static GameObject Popup(string name)
	{
		GameObject g = Make(name, null, typeof(TweenScale));
		g.GetComponent<TweenScale>().from = g.transform.localScale = Vector3.zero;
		return g;
	}

	static AudioSource Sound(string name, GameObject parent) { return Make(name, parent, typeof(AudioSource)).GetComponent<AudioSource>(); }

	static void Menu()
	{
		Localization.knownLanguages = new[] { "English", "Deutsch", "Español" };
		Localization.language ??= "English";
		Make("Language", null, typeof(UIPopupList), typeof(LanguageSelection));
		Make("Globe", null, typeof(RotateScript));
	}

	static void Truck()
	{
		GameObject canvas = Make("Canvas");
		GameObject gameplayUI = Off(Make("GameplayUI", canvas));
		GameObject success = Panel("LevelSuccessPanel", canvas);
		Make("Stars", success);
		Make("Buttons", success);
		GameObject fail = Panel("LevelFailPanel", canvas);
		Make("Text", fail, typeof(Text));
		UIManager ui = Make("UIManager", null, typeof(UIManager)).GetComponent<UIManager>();
		ui.GameplayUI = gameplayUI;
		ui.PausePanel = Panel("PausePanel", canvas);
		ui.LevelSuccessPanel = success;
		ui.LevelFailPanel = fail;
		ui.Loading = Off(Make("Loading", canvas));
		UIController controller = Make("UIController", null, typeof(UIController)).GetComponent<UIController>();
		controller.HUDImage = Make("HUDImage", gameplayUI);
		controller.UI_GearHandle = Make("GearHandle", gameplayUI, typeof(RectTransform));
		Sound("BtnTap", null);
		GameObject sounds = Make("Sounds");
		Sound("StopTruck", sounds).clip = new AudioClip { length = 1.5f };
		Sound("GoTruck", sounds).Play(); // plays on awake
		GameObject truck = Off(Make("Truck", null, typeof(Rigidbody), typeof(BoxCollider), typeof(TrafficCollision)));
		truck.tag = "Player";
		Make("Water00", null, typeof(BoxCollider));
		Make("TrafficCar").tag = "TrafficCar";
		GameObject levels = Make("Levels");
		for (int l = 1; l <= TruckLevels; l++)
		{
			GameObject level = Off(Make("Level" + l, levels));
			Make("START", level).transform.position = new Vector3(10 * l, 0, 0);
			Make("EndPoint", level).transform.position = new Vector3(10 * l, 0, 100);
			Make((30 + 15 * l).ToString(), level).tag = "time";
			for (int s = 1; s <= 2; s++)
			{
				GameObject stop = Make("Stop", level, typeof(BoxCollider), typeof(Renderer), typeof(StopCollision));
				stop.transform.position = new Vector3(10 * l, 0, 30 * s);
				Make("stopicon", stop);
				Make("ground 16", stop);
				Make("Box002", Make("barrier", stop), typeof(TweenRotation)).GetComponent<TweenRotation>().to = new Vector3(0, 0, 90);
			}
		}
		GameObject manager = Make("GameManager", null, typeof(GameManagerTruck), typeof(TimerScript));
		GameManagerTruck gm = manager.GetComponent<GameManagerTruck>();
		gm.ForkLifters = new[] { truck };
		gm.animTruck = truck;
		gm.Levels = levels;
		gm.CameraMain = Make("CameraMain", null, typeof(Camera));
		gm.SideCam = Make("SideCam", null, typeof(Camera));
		gm.parkingImage = Off(Make("ParkingImage", canvas, typeof(Image)));
		gm.TrafficText = Off(Make("TrafficText", canvas));
		gm.briefingPanel = Panel("BriefingPanel", canvas);
		manager.GetComponent<TimerScript>().countDownText = Make("CountDown", gameplayUI, typeof(Text)).GetComponent<Text>();
	}

	static void Plane()
	{
		PlaneGameManager pm = Make("GameManager", null, typeof(PlaneGameManager)).GetComponent<PlaneGameManager>();
		pm.Jet = Make("Jet");
		pm.Jet.transform.position = new Vector3(0, 100, 0);
		pm.Planes = new[] { Off(Make("Plane0", pm.Jet)), Off(Make("Plane1", pm.Jet)) };
		pm.JetCam = Make("JetCam", pm.Jet);
		Make("Camera", pm.JetCam, typeof(Camera), typeof(AudioListener)).transform.localPosition = new Vector3(0, 3, -10);
		pm.StandingCam = Make("StandingCam", null, typeof(Camera), typeof(AudioListener));
		pm.StandingCam.GetComponent<Camera>().rect = new Rect(0.59f, 0.55f, 0.4f, 0.4f);
		pm.StandingCam.GetComponent<Camera>().depth = 1;
		pm.StandingCam.GetComponent<AudioListener>().enabled = false;
		pm.JetDestroyCam = Off(Make("JetDestroyCam", pm.Jet, typeof(Camera)));
		pm.JetDestroyCam.transform.localPosition = new Vector3(0, 20, -40);
		pm.explisionParticle = Make("Explosion");
		pm.landingPlane = Off(Make("LandingPlane", null, typeof(PlaneLanded)));
		pm.InGameUI = Off(Make("InGameUI"));
		pm.indicatorArrow = Make("IndicatorArrow", pm.InGameUI);
		pm.briefingPopup = Off(SlideOut("BriefingPopup"));
		pm.topBar = SlideOut("TopBar");
		pm.bottomBar = SlideOut("BottomBar");
		pm.radarCam = Off(Make("RadarCam", null, typeof(Camera)));
		pm.tiltPopup = Make("TiltPopup");
		pm.loadingImage = Off(Make("Loading"));
		pm.levelSuccessPanel = Panel("LevelSuccessPanel");
		pm.pausepopup = Popup("PausePopup");
		pm.crashpopup = Popup("CrashPopup");
		pm.Gamesounds = Make("Gamesounds");
		pm.buttonTap = Sound("ButtonTap", pm.Gamesounds);
		pm.ambiancesound = Sound("Ambiance", pm.Gamesounds);
		pm.jetsound = Sound("JetSound", pm.Gamesounds);
		pm.explodesound = Sound("Explode", pm.Gamesounds);
	}

	static void Timed()
	{
		GameObject gameplayUI = Make("GameplayUI");
		GameObject fail = Panel("LevelFailPanel");
		Make("Text", fail, typeof(Text));
		AnimalUIManager ui = Make("UIManager", null, typeof(AnimalUIManager)).GetComponent<AnimalUIManager>();
		ui.GameplayUI = gameplayUI;
		ui.LevelFailPanel = fail;
		Make("GameManager", null, typeof(TimerScript)).GetComponent<TimerScript>().countDownText = Make("CountDown", gameplayUI, typeof(Text)).GetComponent<Text>();
	}
}
