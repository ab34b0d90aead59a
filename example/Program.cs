using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part: loads each scene, runs frames and plays a player's taps, animation events and collisions.
// The scripts' own print() lines go to standard error.
PlayerPrefs.SetInt("Sound", 1);

Say("== Scene 0: menu");
Scenes.Load(0);
Engine.Frame();
UIPopupList list = Scenes.Get<UIPopupList>("Language");
Say($"M1 languages listed: {string.Join(", ", list.items)}; showing {list.value}");
list.value = "Deutsch";
Say($"M1 Deutsch chosen: Localization.language is {Localization.language}");
Engine.Run(1);
Say($"M2 after 1 s the globe has turned {Vector3.Angle(Vector3.forward, Engine.Get("Globe").transform.forward):0.00} degrees about up");

Say("== Scene 1: truck level");
Scenes.Load(1);
Engine.Run(0.1f);
GameManagerTruck gm = Scenes.Get<GameManagerTruck>("GameManager");
Say($"T1 level {gm.CurrentLevelNum} active: {Engine.Get("Level1").activeSelf}; truck at START {gm.Bus.transform.position}, active: {gm.Bus.activeSelf}; {gm.gameState}, far clip {gm.CameraMain.GetComponent<Camera>().farClipPlane}, gameplay UI on: {Engine.Get("GameplayUI").activeSelf}");
Engine.Run(3.5f);
Say($"T1 after 3 s the briefing panel is {Scenes.Shown("BriefingPanel")}");

UIController c = Scenes.Get<UIController>("UIController");
c.SteerRight();
Say($"T8 steer right: {c.SteerValue}");
c.SteerLeft();
Say($"T8 steer left: {c.SteerValue}");
c.SteerIdle();
Say($"T8 steer idle: {c.SteerValue}");
c.HitGasDown();
Say($"T8 gas down: gear {c.gearNo}, braking {c.isBraking}");
c.HitGasUp();
Say($"T8 gas up: gear {c.gearNo}");
foreach (Action gear in new Action[] { c.Gear_Drive, c.Gear_N, c.Gear_Reverse })
{
	gear();
	Say($"T8 {gear.Method.Name}: accelerate {c.isAccelerate}, handle at {c.UI_GearHandle.transform.localPosition}");
}
c.ReverseBtnPressed();
Say($"T8 reverse: reversing {c.isReverse}, gear {c.gearNo}");
c.isBrake(true);
Say($"T8 brake: braking {c.isBraking}");
c.ChangeCamera();
Say($"T8 change camera: CamPos {c.CamPos}, HUD on: {c.HUDImage.activeSelf}");
c.ChangeCamera();
Say($"T8 change camera: CamPos {c.CamPos}, HUD on: {c.HUDImage.activeSelf}");

UIManager ui = Scenes.Get<UIManager>("UIManager");
ui.PauseBtnPressed();
Engine.Run(1);
Say($"T7 paused: time scale {Time.timeScale}, pause panel {Scenes.Shown("PausePanel")}, gameplay UI on: {ui.GameplayUI.activeSelf}, engine sound playing: {Scenes.Get<AudioSource>("GoTruck").isPlaying}");
ui.ResumeBtnPressed();
Engine.Run(1);
Say($"T7 resumed: tap played: {Scenes.Get<AudioSource>("BtnTap").isPlaying}, time scale {Time.timeScale}, pause panel {Scenes.Shown("PausePanel")}, gameplay UI on: {ui.GameplayUI.activeSelf}, engine sound playing: {Scenes.Get<AudioSource>("GoTruck").isPlaying}");

List<GameObject> stops = Scenes.Stops(1);
Image bar = gm.parkingImage.GetComponent<Image>();
Scenes.Stay(stops[0], 0.5f);
Say($"T2 half a second at stop 1: parking bar {bar.fillAmount:0.00}");
Scenes.Leave(stops[0]);
Say($"T2 left early: parking bar {bar.fillAmount:0.00}, shown: {gm.parkingImage.activeSelf}");
for (int i = 0; i < stops.Count; i++)
{
	Scenes.Stay(stops[i], 1.1f);
	Engine.Run(0.2f);
	Say($"T2 stop {i + 1} reached: parking bar shown: {gm.parkingImage.activeSelf}, braking: {c.isBraking}");
	Engine.Run(3);
	Transform stop = stops[i].transform;
	Say($"T2 stop {i + 1} done: barrier opened {stop.FindChild("barrier").FindChild("Box002").GetComponent<TweenRotation>().factor == 1}, braking {c.isBraking}, icon shown {stop.FindChild("stopicon").gameObject.activeSelf}, collider on {stops[i].GetComponent<BoxCollider>().enabled}");
}
Engine.Run(5);
Say($"T3 success panel {Scenes.Shown("LevelSuccessPanel")}, UnlockedLevelRampage {PlayerPrefs.GetInt("UnlockedLevelRampage")}");
ui.NextBtnPressed();
Engine.Run(0.1f);
gm = Scenes.Get<GameManagerTruck>("GameManager");
Say($"T3 Next: scene {Application.loadedLevel} loaded with level {gm.CurrentLevelNum}, truck at {gm.Bus.transform.position}");

Engine.Run(1);
Scenes.Hit("TrafficCar");
Engine.Frame();
Say($"T4 traffic hit: traffic text shown: {gm.TrafficText.activeSelf}");
Engine.Run(2);
Say($"T4 2 s later: traffic text shown: {gm.TrafficText.activeSelf}");
Scenes.Hit("Water00");
Engine.Run(1);
Say($"T5 water crash: {gm.gameState}, fail panel {Scenes.Shown("LevelFailPanel")} saying \"{Scenes.Get<Text>("Text").text}\"");
Engine.Get("Truck").SendMessage("OnTriggerEnter", Scenes.Get<Collider>("Water00"));
Say($"T5 truck in the water trigger: time scale {Time.timeScale}, {gm.gameState}");
PlayerPrefs.SetInt("CurrentLevel", 2);
ui = Scenes.Get<UIManager>("UIManager");
ui.RestartBtnPressed();
Engine.Run(0.1f);
Say($"T7 Restart: scene {Application.loadedLevel} loaded, timer {Scenes.Get<TimerScript>("GameManager").countDownSeconds:0} s");

PlayerPrefs.SetInt("UnlockedLevelRampage", 10);
Scenes.Load(1);
Engine.Run(10);
Say($"T3 level 10: success panel's first child shown: {Engine.Get("Stars").activeSelf}");
Say($"T6 10 s into level {Scenes.Get<GameManagerTruck>("GameManager").CurrentLevelNum}: {Scenes.Get<Text>("CountDown").text}");
while (Scenes.Get<GameManagerTruck>("GameManager").gameState == GameManagerTruck.GameState.InGame) Engine.Frame();
Engine.Run(1);
Say($"T6 time ran out at {Scenes.Get<Text>("CountDown").text}: fail panel {Scenes.Shown("LevelFailPanel")} saying \"{Scenes.Get<Text>("Text").text}\"");
Scenes.Get<UIManager>("UIManager").HomeBtnPressed();
Engine.Frame();
Say($"T7 Home: scene {Application.loadedLevel} loaded");

Say("== Scene 2: plane level");
PlayerPrefs.SetInt("Plane", 1);
Time.timeScale = 0;
Scenes.Load(2);
Engine.Frame();
PlaneGameManager pm = Scenes.Get<PlaneGameManager>("GameManager");
Say($"P1 time scale {Time.timeScale}; plane 1 shown: {pm.Planes[1].activeSelf}, plane 0 shown: {pm.Planes[0].activeSelf}; jet sound playing: {pm.jetsound.isPlaying}");
pm.LvlStartAnimDone();
Say($"P2 briefing shown: {pm.briefingPopup.activeSelf}");
pm.BriefingOK();
Engine.Run(1);
Say($"P2 OK: briefing slid to {pm.briefingPopup.transform.localPosition}, bars to {pm.topBar.transform.localPosition} and {pm.bottomBar.transform.localPosition}, in-game UI on: {pm.InGameUI.activeSelf}, radar on: {pm.radarCam.activeSelf}, tilt popup on: {pm.tiltPopup.activeSelf}");
Engine.Run(1.1f);
pm.DisableArrow();
Say($"P2 2 s later the tilt popup is on: {pm.tiltPopup.activeSelf}; arrow disabled, on: {pm.indicatorArrow.activeSelf}");
for (int i = 0; i < 2; i++)
{
	pm.SwitchCamera();
	Camera jet = pm.JetCam.GetComponentInChildren<Camera>(), standing = pm.StandingCam.GetComponent<Camera>();
	Say($"P3 camera switched: jet camera {jet.rect} depth {jet.depth} listener {jet.GetComponent<AudioListener>().enabled}; standing camera {standing.rect} depth {standing.depth} listener {standing.GetComponent<AudioListener>().enabled}");
}
pm.PauseButtonPressed();
Engine.Run(1);
Say($"P6 paused: time scale {Time.timeScale}, pause popup scale {pm.pausepopup.transform.localScale}, in-game UI on: {pm.InGameUI.activeSelf}, jet sound playing: {pm.jetsound.isPlaying}");
pm.PauseButtonPressed();
Engine.Run(1);
Say($"P6 resumed: time scale {Time.timeScale}, pause popup scale {pm.pausepopup.transform.localScale}, in-game UI on: {pm.InGameUI.activeSelf}, jet sound playing: {pm.jetsound.isPlaying}");
pm.RestartButtonPressed();
Engine.Frame();
Say($"P6 Restart: scene {Application.loadedLevel} loaded");
Scenes.Get<PlaneGameManager>("GameManager").HomeButtonPressed();
Engine.Frame();
Say($"P6 Home: scene {Application.loadedLevel} loaded");

Scenes.Load(2);
Engine.Frame();
pm = Scenes.Get<PlaneGameManager>("GameManager");
pm.PlaneDestroyed();
Say($"P4 crash: crash camera on: {pm.JetDestroyCam.activeSelf}, jet camera on: {pm.JetCam.activeSelf}, in-game UI on: {pm.InGameUI.activeSelf}");
Engine.Run(1);
Say($"P4 explosion at {Engine.Get("Explosion(Clone)").transform.position}, jet on: {pm.Jet.activeSelf}, crash popup scale {pm.crashpopup.transform.localScale}");

Scenes.Load(2);
Engine.Frame();
pm = Scenes.Get<PlaneGameManager>("GameManager");
pm.PlaneReached();
Engine.Frame();
Say($"P5 reached: jet on: {pm.Jet.activeSelf}, landing plane on: {pm.landingPlane.activeSelf}");
pm.landingPlane.SendMessage("PlaneLandedAnimComplete");
Engine.Run(1);
Say($"P5 landed: success panel {Scenes.Shown("LevelSuccessPanel")}");
PlayerPrefs.SetInt("CurrentLevel", 10);
pm.NextBTN();
Engine.Run(0.1f);

Say("== Scene 4: timed scene");
Say($"A1 scene {Application.loadedLevel} loaded for CurrentLevel 10: {Scenes.Get<Text>("CountDown").text}");
while (Scenes.Shown("LevelFailPanel") == "hidden") Engine.Frame();
Say($"A1 time ran out at {Scenes.Get<Text>("CountDown").text}: fail panel {Scenes.Shown("LevelFailPanel")} saying \"{Scenes.Get<Text>("Text").text}\", gameplay UI on: {Engine.Get("GameplayUI").activeSelf}");

static void Say(string line) { Console.WriteLine(line); }
