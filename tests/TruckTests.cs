/*
 * Exercises the truck scene, index 1, through GameManagerTruck, UIController, UIManager and
 * TimerScript. Scenes.Stay and Scenes.Leave simulate the truck staying in or leaving a stop's
 * trigger, and Scenes.Hit simulates collisions. Progress is kept in the UnlockedLevelRampage
 * PlayerPrefs key, which the base constructor clears before each test, so a test starts at level 1
 * unless it sets the key. Timings are checked by running just short of and just past each delay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TruckTests : SceneTest
{
	static GameManagerTruck GM { get { return Scenes.Get<GameManagerTruck>("GameManager"); } }

	[Fact]
	public void TheUnlockedLevelStarts()
	{
		// With 2 unlocked, Level2 is activated and the bus is placed on its START child.
		PlayerPrefs.SetInt("UnlockedLevelRampage", 2);
		Play(1, 0.02f);
		// The far clip plane is 1 right after loading and has become 150 by the time the level is
		// InGame 0.1 s later.
		Assert.Equal(1, GM.CameraMain.GetComponent<Camera>().farClipPlane);
		Engine.Run(0.1f);
		Assert.True(Engine.Get("Level2").activeSelf);
		Assert.False(Engine.Get("Level1").activeSelf);
		Assert.Equal(Engine.Get("Level2").transform.FindChild("START").position, GM.Bus.transform.position);
		Assert.Equal(GameManagerTruck.GameState.InGame, GM.gameState);
		Assert.Equal(150, GM.CameraMain.GetComponent<Camera>().farClipPlane);
		Assert.True(GM.Bus.activeSelf && Engine.Get("GameplayUI").activeSelf);
		// The briefing panel is still hidden 2.6 s after loading and shown by 3.6 s.
		Engine.Run(2.5f);
		Assert.Equal("hidden", Scenes.Shown("BriefingPanel"));
		Engine.Run(1);
		Assert.Equal("shown", Scenes.Shown("BriefingPanel"));
	}

	[Fact]
	public void StopOpensTheBarrierAndReleasesTheBrake()
	{
		Play(1, 0.1f);
		GameObject stop = Scenes.Stops(1)[0];
		UIController controller = Scenes.Get<UIController>("UIController");
		// Staying 1.1 s fills the bar to 1 and hides it while the brake stays on. The barrier
		// tween starts, and the brake is released, only within the next 2.5 s.
		Scenes.Stay(stop, 1.1f);
		Engine.Run(0.2f);
		Assert.False(GM.parkingImage.activeSelf);
		Assert.Equal(1, GM.parkingImage.GetComponent<Image>().fillAmount);
		Assert.True(controller.isBraking);
		Assert.False(stop.transform.FindChild("barrier").FindChild("Box002").GetComponent<TweenRotation>().enabled);
		Engine.Run(2.5f);
		Assert.True(stop.transform.FindChild("barrier").FindChild("Box002").GetComponent<TweenRotation>().enabled);
		Assert.False(controller.isBraking);
		Assert.True(Engine.Get("GameplayUI").activeSelf);
		Assert.False(stop.transform.FindChild("stopicon").gameObject.activeSelf);
		Assert.False(stop.transform.FindChild("ground 16").gameObject.activeSelf);
		Assert.False(stop.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void LeavingEarlyResetsTheParkingBar()
	{
		Play(1, 0.1f);
		GameObject stop = Scenes.Stops(1)[0];
		Image bar = GM.parkingImage.GetComponent<Image>();
		// The bar fills in proportion to time inside, so 0.9 s gives 0.9. Leaving hides it and
		// resets it to 0, so a second 0.9 s stay starts from zero and does not complete the stop.
		Scenes.Stay(stop, 0.9f);
		Assert.True(GM.parkingImage.activeSelf);
		Assert.Equal(0.9f, bar.fillAmount, 2);
		Scenes.Leave(stop);
		Assert.False(GM.parkingImage.activeSelf);
		Assert.Equal(0, bar.fillAmount);
		Scenes.Stay(stop, 0.9f);
		Assert.False(stop.GetComponent<StopCollision>().isDone);
	}

	[Fact]
	public void LastStopShowsSuccessUnlocksAndNextStartsTheNextLevel()
	{
		Play(1, 0.1f);
		// Each stop is completed in turn, with 3 s between them. The success panel is still hidden
		// right after the last stop and shown within 5 s more.
		foreach (GameObject stop in Scenes.Stops(1))
		{
			Scenes.Stay(stop, 1.1f);
			Engine.Run(3);
		}
		Assert.Equal("hidden", Scenes.Shown("LevelSuccessPanel"));
		Engine.Run(5);
		Assert.Equal("shown", Scenes.Shown("LevelSuccessPanel"));
		// Finishing level 1 raises the unlocked level to 2. NextBtnPressed then reloads scene 1,
		// which starts at level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelRampage"));
		Scenes.Get<UIManager>("UIManager").NextBtnPressed();
		Engine.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, GM.CurrentLevelNum);
		Assert.True(Engine.Get("Level2").activeSelf);
	}

	[Fact]
	public void PickupLevelDoesNotEndAtTheLastStop()
	{
		// Loaded without running a frame, so a child named PickupLevel can be added to Level1
		// before the level starts. With it, finishing every stop neither shows success nor leaves
		// InGame.
		Scenes.Load(1);
		Transform level = Engine.Get("Level1").transform;
		new GameObject("PickupLevel").transform.parent = level;
		level.FindChild("START").parent = level;
		Engine.Run(0.1f);
		foreach (GameObject stop in Scenes.Stops(1))
		{
			Scenes.Stay(stop, 1.1f);
			Engine.Run(3);
		}
		Engine.Run(5);
		Assert.Equal("hidden", Scenes.Shown("LevelSuccessPanel"));
		Assert.Equal(GameManagerTruck.GameState.InGame, GM.gameState);
	}

	[Fact]
	public void OnlyFinishingTheHighestUnlockedLevelUnlocks()
	{
		Play(1, 0.1f);
		// The second call finds level 1 below the unlocked level 2, so the stored value stays at 2
		// rather than becoming 3.
		GM.LevelSuccess();
		GM.LevelSuccess();
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelRampage"));
	}

	[Fact]
	public void FromLevelTenTheSuccessPanelHidesItsFirstChild()
	{
		// At 9 unlocked the Stars object is active; at 10 it is hidden.
		PlayerPrefs.SetInt("UnlockedLevelRampage", 9);
		Play(1, 0.1f);
		Assert.True(Engine.Get("Stars").activeSelf);
		PlayerPrefs.SetInt("UnlockedLevelRampage", 10);
		Play(1, 0.1f);
		Assert.False(Engine.Get("Stars").activeSelf);
	}

	[Fact]
	public void TrafficHitShowsTheTextForTwoSeconds()
	{
		Play(1, 0.1f);
		Scenes.Hit("TrafficCar");
		// The traffic text is still visible at 1.9 s and gone by 2.1 s.
		Engine.Run(1.9f);
		Assert.True(GM.TrafficText.activeSelf);
		Engine.Run(0.2f);
		Assert.False(GM.TrafficText.activeSelf);
	}

	[Fact]
	public void WaterCollisionFailsOnlyInGame()
	{
		Play(1, 0.1f);
		UIManager ui = Scenes.Get<UIManager>("UIManager");
		// While paused, a water hit is ignored and the state stays InPause; after resuming, the
		// same hit fails the level.
		ui.PauseBtnPressed();
		Scenes.Hit("Water00");
		Assert.Equal(GameManagerTruck.GameState.InPause, GM.gameState);
		ui.ResumeBtnPressed();
		Scenes.Hit("Water00");
		Engine.Run(1);
		Assert.Equal(GameManagerTruck.GameState.LevelFail, GM.gameState);
		Assert.Equal("shown", Scenes.Shown("LevelFailPanel"));
		Assert.Equal("Truck Crashed", Scenes.Get<Text>("Text").text);
		Assert.True(Scenes.Get<BoxCollider>("Water00").isTrigger);
		// A failure by collision leaves the time scale at 1, unlike the trigger path below, which
		// sets it to 0.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WaterTriggerFreezesTimeAndFails()
	{
		Play(1, 0.1f);
		Engine.Get("Truck").SendMessage("OnTriggerEnter", Scenes.Get<Collider>("Water00"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameManagerTruck.GameState.LevelFail, GM.gameState);
		Assert.Equal("Truck Crashed", Scenes.Get<Text>("Text").text);
	}

	[Fact]
	public void TimeOverAtOneSecond()
	{
		Play(1, 0.1f);
		TimerScript timer = Scenes.Get<TimerScript>("GameManager");
		// Level 1 starts at 45 seconds, less the 0.1 s already run.
		Assert.InRange(timer.countDownSeconds, 44.9f, 45);
		// From 2, the timer is still InGame at 1.6 s left and has failed at 1.4 s, with the
		// countdown reading 00:01.
		timer.countDownSeconds = 2;
		Engine.Run(0.4f);
		Assert.Equal(GameManagerTruck.GameState.InGame, GM.gameState);
		Engine.Run(0.2f);
		Assert.Equal(GameManagerTruck.GameState.LevelFail, GM.gameState);
		Assert.Equal("00:01", Scenes.Get<Text>("CountDown").text);
		Assert.Equal("Time Over", Scenes.Get<Text>("Text").text);
		Assert.True(Scenes.Get<TweenPosition>("LevelFailPanel").enabled);
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsWhileInGame()
	{
		Play(1, 0.1f);
		TimerScript timer = Scenes.Get<TimerScript>("GameManager");
		// Each value is reduced by one frame's step before being shown. For example, 65.02 becomes
		// 65, shown as 01:05. 59.62 becomes 59.6 and reads 01:00, so the seconds are rounded
		// rather than cut off.
		foreach ((float seconds, string shown) in new[] { (65.02f, "01:05"), (725.02f, "12:05"), (30.02f, "00:30"), (59.62f, "01:00") })
		{
			timer.countDownSeconds = seconds;
			Engine.Frame();
			Assert.Equal(shown, Scenes.Get<Text>("CountDown").text);
		}
		// Outside InGame the countdown stops: it keeps the 59.6 left by the last frame.
		GM.gameState = GameManagerTruck.GameState.LevelSuccess;
		Engine.Run(1);
		Assert.Equal(59.6f, timer.countDownSeconds, 3);
	}

	[Fact]
	public void PauseAndResume()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Play(1, 0.1f);
		UIManager ui = Scenes.Get<UIManager>("UIManager");
		AudioSource engineSound = Scenes.Get<AudioSource>("GoTruck");
		// Pausing requests an interstitial, freezes time, silences the engine sound and hides the
		// gameplay UI; the pause panel slides in within a second.
		Assert.Contains("interstitial asked: Pause", AdsAsked(ui.PauseBtnPressed));
		Assert.Equal(0, Time.timeScale);
		Assert.False(engineSound.isPlaying);
		Assert.False(ui.GameplayUI.activeSelf);
		Assert.Equal(GameManagerTruck.GameState.InPause, GM.gameState);
		Engine.Run(1);
		Assert.Equal("shown", Scenes.Shown("PausePanel"));
		ui.ResumeBtnPressed();
		Assert.Equal(1, Time.timeScale);
		Assert.True(engineSound.isPlaying);
		Assert.True(Scenes.Get<AudioSource>("BtnTap").isPlaying);
		Assert.False(Scenes.Get<AudioSource>("StopTruck").isPlaying);
		Assert.True(ui.GameplayUI.activeSelf);
		Assert.Equal(GameManagerTruck.GameState.InGame, GM.gameState);
		Engine.Run(1);
		Assert.Equal("hidden", Scenes.Shown("PausePanel"));
	}

	[Fact]
	public void ButtonsLoadTheirScenes()
	{
		// Restart loads scene 4, Home loads scene 0 and Next loads scene 1. The time scale is
		// zeroed first to show that each press restores it to 1. The new scene is loaded only
		// after the following frame.
		foreach ((Action<UIManager> press, int scene) in new (Action<UIManager>, int)[] { (u => u.RestartBtnPressed(), 4), (u => u.HomeBtnPressed(), 0), (u => u.NextBtnPressed(), 1) })
		{
			Play(1, 0.1f);
			UIManager ui = Scenes.Get<UIManager>("UIManager");
			Time.timeScale = 0;
			press(ui);
			Assert.True(ui.Loading.activeSelf);
			Assert.Equal(1, Time.timeScale);
			Assert.False(Scenes.Get<AudioSource>("BtnTap").isPlaying);
			Engine.Frame();
			Assert.Equal(scene, Application.loadedLevel);
		}
	}

	[Fact]
	public void Controls()
	{
		Play(1, 0.1f);
		UIController c = Scenes.Get<UIController>("UIController");
		// The truck starts braked. Pressing the gas selects gear 1 and releases the brake, and
		// releasing the gas returns to gear 0.
		Assert.True(c.isBraking);
		c.SteerRight();
		Assert.Equal(.67f, c.SteerValue);
		c.SteerLeft();
		Assert.Equal(-.67f, c.SteerValue);
		c.SteerIdle();
		Assert.Equal(0, c.SteerValue);
		c.HitGasDown();
		Assert.Equal(1, c.gearNo);
		Assert.False(c.isBraking);
		c.HitGasUp();
		Assert.Equal(0, c.gearNo);
		// Drive, Neutral and Reverse set isAccelerate to 1, 0 and -1 and move the gear handle to y
		// values of 48.7, -7.5 and -64.3.
		foreach ((Action gear, float accelerate, float handle) in new (Action, float, float)[] { (c.Gear_Drive, 1, 48.7f), (c.Gear_N, 0, -7.5f), (c.Gear_Reverse, -1, -64.3f) })
		{
			gear();
			Assert.Equal(accelerate, c.isAccelerate);
			Assert.Equal(new Vector3(24.8f, handle, 0), c.UI_GearHandle.transform.localPosition);
		}
		c.ReverseBtnPressed();
		Assert.True(c.isReverse);
		Assert.Equal(-1, c.gearNo);
		// Braking sets isBraking and resets gearNo to 0, undoing the -1 set by ReverseBtnPressed.
		c.isBrake(true);
		Assert.True(c.isBraking);
		Assert.Equal(0, c.gearNo);
		// ChangeCamera toggles CamPos between 0 and 1 and hides the HUD image while CamPos is 1.
		c.ChangeCamera();
		Assert.Equal(1, c.CamPos);
		Assert.False(c.HUDImage.activeSelf);
		c.ChangeCamera();
		Assert.Equal(0, c.CamPos);
		Assert.True(c.HUDImage.activeSelf);
	}
}
