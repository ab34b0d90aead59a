using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part: loads each scene, runs frames and plays a player's taps, animation events and collisions.
// The scripts' own print() lines go to standard error.
PlayerPrefs.SetInt("Sound", 1);

Say("== Scene 0: menu");
Scenes.Load(0);
Engine.Frame();
UIPopupList list = Scenes.Get<UIPopupList>("Language");
Say($"languages listed: {string.Join(", ", list.items)}; showing {list.value}");
list.value = "Deutsch";
Say($"Deutsch chosen: Localization.language is {Localization.language}");
Engine.Run(1);
Say($"after 1 s the globe has turned {Vector3.Angle(Vector3.forward, Engine.Get("Globe").transform.forward):0.00} degrees about up");

Say("== Scene 1: truck level");
Scenes.Load(1);
Engine.Run(0.1f);
GameManagerTruck gm = Scenes.Get<GameManagerTruck>("GameManager");
Say($"level {gm.CurrentLevelNum} active: {Engine.Get("Level1").activeSelf}; truck at START {gm.Bus.transform.position}, active: {gm.Bus.activeSelf}; {gm.gameState}, far clip {gm.CameraMain.GetComponent<Camera>().farClipPlane}, gameplay UI on: {Engine.Get("GameplayUI").activeSelf}");
Engine.Run(3.5f);
Say($"after 3 s the briefing panel is {Scenes.Shown("BriefingPanel")}");

UIController c = Scenes.Get<UIController>("UIController");
c.SteerRight();
Say($"steer right: {c.SteerValue}");
c.SteerLeft();
Say($"steer left: {c.SteerValue}");
c.SteerIdle();
Say($"steer idle: {c.SteerValue}");
c.HitGasDown();
Say($"gas down: gear {c.gearNo}, braking {c.isBraking}");
c.HitGasUp();
Say($"gas up: gear {c.gearNo}");
foreach (Action gear in new Action[] { c.Gear_Drive, c.Gear_N, c.Gear_Reverse })
{
	gear();
	Say($"{gear.Method.Name}: accelerate {c.isAccelerate}, handle at {c.UI_GearHandle.transform.localPosition}");
}
c.ReverseBtnPressed();
Say($"reverse: reversing {c.isReverse}, gear {c.gearNo}");
c.isBrake(true);
Say($"brake: braking {c.isBraking}");
c.ChangeCamera();
Say($"change camera: CamPos {c.CamPos}, HUD on: {c.HUDImage.activeSelf}");
c.ChangeCamera();
Say($"change camera: CamPos {c.CamPos}, HUD on: {c.HUDImage.activeSelf}");

UIManager ui = Scenes.Get<UIManager>("UIManager");
ui.PauseBtnPressed();
Engine.Run(1);
Say($"paused: time scale {Time.timeScale}, pause panel {Scenes.Shown("PausePanel")}, gameplay UI on: {ui.GameplayUI.activeSelf}, engine sound playing: {Scenes.Get<AudioSource>("GoTruck").isPlaying}");
ui.ResumeBtnPressed();
Engine.Run(1);
Say($"resumed: tap played: {Scenes.Get<AudioSource>("BtnTap").isPlaying}, time scale {Time.timeScale}, pause panel {Scenes.Shown("PausePanel")}, gameplay UI on: {ui.GameplayUI.activeSelf}, engine sound playing: {Scenes.Get<AudioSource>("GoTruck").isPlaying}");

List<GameObject> stops = Scenes.Stops(1);
Image bar = gm.parkingImage.GetComponent<Image>();
Scenes.Stay(stops[0], 0.5f);
Say($"half a second at stop 1: parking bar {bar.fillAmount:0.00}");
Scenes.Leave(stops[0]);
Say($"left early: parking bar {bar.fillAmount:0.00}, shown: {gm.parkingImage.activeSelf}");
for (int i = 0; i < stops.Count; i++)
{
	Scenes.Stay(stops[i], 1.1f);
	Engine.Run(0.2f);
	Say($"stop {i + 1} reached: parking bar shown: {gm.parkingImage.activeSelf}, braking: {c.isBraking}");
	Engine.Run(3);
	Transform stop = stops[i].transform;
	Say($"stop {i + 1} done: barrier opened {stop.FindChild("barrier").FindChild("Box002").GetComponent<TweenRotation>().factor == 1}, braking {c.isBraking}, icon shown {stop.FindChild("stopicon").gameObject.activeSelf}, collider on {stops[i].GetComponent<BoxCollider>().enabled}");
}
Engine.Run(5);
Say($"success panel {Scenes.Shown("LevelSuccessPanel")}, UnlockedLevelRampage {PlayerPrefs.GetInt("UnlockedLevelRampage")}");
ui.NextBtnPressed();
Engine.Run(0.1f);
gm = Scenes.Get<GameManagerTruck>("GameManager");
Say($"Next: scene {Application.loadedLevel} loaded with level {gm.CurrentLevelNum}, truck at {gm.Bus.transform.position}");

Engine.Run(1);
Scenes.Hit("TrafficCar");
Engine.Frame();
Say($"traffic hit: traffic text shown: {gm.TrafficText.activeSelf}");
Engine.Run(2);
Say($"2 s later: traffic text shown: {gm.TrafficText.activeSelf}");
Scenes.Hit("Water00");
Engine.Run(1);
Say($"water crash: {gm.gameState}, fail panel {Scenes.Shown("LevelFailPanel")} saying \"{Scenes.Get<Text>("Text").text}\"");
Engine.Get("Truck").SendMessage("OnTriggerEnter", Scenes.Get<Collider>("Water00"));
Say($"truck in the water trigger: time scale {Time.timeScale}, {gm.gameState}");
PlayerPrefs.SetInt("CurrentLevel", 2);
ui = Scenes.Get<UIManager>("UIManager");
ui.RestartBtnPressed();
Engine.Run(0.1f);
Say($"Restart: scene {Application.loadedLevel} loaded, timer {Scenes.Get<TimerScript>("GameManager").countDownSeconds:0} s");

PlayerPrefs.SetInt("UnlockedLevelRampage", 10);
Scenes.Load(1);
Engine.Run(10);
Say($"level 10: success panel's first child shown: {Engine.Get("Stars").activeSelf}");
Say($"10 s into level {Scenes.Get<GameManagerTruck>("GameManager").CurrentLevelNum}: {Scenes.Get<Text>("CountDown").text}");
while (Scenes.Get<GameManagerTruck>("GameManager").gameState == GameManagerTruck.GameState.InGame) Engine.Frame();
Engine.Run(1);
Say($"time ran out at {Scenes.Get<Text>("CountDown").text}: fail panel {Scenes.Shown("LevelFailPanel")} saying \"{Scenes.Get<Text>("Text").text}\"");
Scenes.Get<UIManager>("UIManager").HomeBtnPressed();
Engine.Frame();
Say($"Home: scene {Application.loadedLevel} loaded");

Say("== Scene 2: plane level");
PlayerPrefs.SetInt("Plane", 1);
Time.timeScale = 0;
Scenes.Load(2);
Engine.Frame();
PlaneGameManager pm = Scenes.Get<PlaneGameManager>("GameManager");
Say($"time scale {Time.timeScale}; plane 1 shown: {pm.Planes[1].activeSelf}, plane 0 shown: {pm.Planes[0].activeSelf}; jet sound playing: {pm.jetsound.isPlaying}");
pm.LvlStartAnimDone();
Say($"briefing shown: {pm.briefingPopup.activeSelf}");
pm.BriefingOK();
Engine.Run(1);
Say($"OK: briefing slid to {pm.briefingPopup.transform.localPosition}, bars to {pm.topBar.transform.localPosition} and {pm.bottomBar.transform.localPosition}, in-game UI on: {pm.InGameUI.activeSelf}, radar on: {pm.radarCam.activeSelf}, tilt popup on: {pm.tiltPopup.activeSelf}");
Engine.Run(1.1f);
pm.DisableArrow();
Say($"2 s later the tilt popup is on: {pm.tiltPopup.activeSelf}; arrow disabled, on: {pm.indicatorArrow.activeSelf}");
for (int i = 0; i < 2; i++)
{
	pm.SwitchCamera();
	Camera jet = pm.JetCam.GetComponentInChildren<Camera>(), standing = pm.StandingCam.GetComponent<Camera>();
	Say($"camera switched: jet camera {jet.rect} depth {jet.depth} listener {jet.GetComponent<AudioListener>().enabled}; standing camera {standing.rect} depth {standing.depth} listener {standing.GetComponent<AudioListener>().enabled}");
}
pm.PauseButtonPressed();
Engine.Run(1);
Say($"paused: time scale {Time.timeScale}, pause popup scale {pm.pausepopup.transform.localScale}, in-game UI on: {pm.InGameUI.activeSelf}, jet sound playing: {pm.jetsound.isPlaying}");
pm.PauseButtonPressed();
Engine.Run(1);
Say($"resumed: time scale {Time.timeScale}, pause popup scale {pm.pausepopup.transform.localScale}, in-game UI on: {pm.InGameUI.activeSelf}, jet sound playing: {pm.jetsound.isPlaying}");
pm.RestartButtonPressed();
Engine.Frame();
Say($"Restart: scene {Application.loadedLevel} loaded");
Scenes.Get<PlaneGameManager>("GameManager").HomeButtonPressed();
Engine.Frame();
Say($"Home: scene {Application.loadedLevel} loaded");

Scenes.Load(2);
Engine.Frame();
pm = Scenes.Get<PlaneGameManager>("GameManager");
pm.PlaneDestroyed();
Say($"crash: crash camera on: {pm.JetDestroyCam.activeSelf}, jet camera on: {pm.JetCam.activeSelf}, in-game UI on: {pm.InGameUI.activeSelf}");
Engine.Run(1);
Say($"explosion at {Engine.Get("Explosion(Clone)").transform.position}, jet on: {pm.Jet.activeSelf}, crash popup scale {pm.crashpopup.transform.localScale}");

Scenes.Load(2);
Engine.Frame();
pm = Scenes.Get<PlaneGameManager>("GameManager");
pm.PlaneReached();
Engine.Frame();
Say($"reached: jet on: {pm.Jet.activeSelf}, landing plane on: {pm.landingPlane.activeSelf}");
pm.landingPlane.SendMessage("PlaneLandedAnimComplete");
Engine.Run(1);
Say($"landed: success panel {Scenes.Shown("LevelSuccessPanel")}");
PlayerPrefs.SetInt("CurrentLevel", 10);
pm.NextBTN();
Engine.Run(0.1f);

Say("== Scene 4: timed scene");
Say($"scene {Application.loadedLevel} loaded for CurrentLevel 10: {Scenes.Get<Text>("CountDown").text}");
while (Scenes.Shown("LevelFailPanel") == "hidden") Engine.Frame();
Say($"time ran out at {Scenes.Get<Text>("CountDown").text}: fail panel {Scenes.Shown("LevelFailPanel")} saying \"{Scenes.Get<Text>("Text").text}\", gameplay UI on: {Engine.Get("GameplayUI").activeSelf}");

static void Say(string line) { Console.WriteLine(line); }
