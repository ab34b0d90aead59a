/*
 * Drives the plane scene, index 2, by calling PlaneGameManager methods the way its buttons and
 * events would, then advancing time with Engine.Run or Engine.Frame so tweens and delayed steps
 * complete. AdsAsked captures console output to check which ad requests an action made. Scene
 * reloads and loads of other levels only take effect after a frame.
 */
using UnityEngine;
using Xunit;

public class PlaneTests : SceneTest
{
	/// <summary>
	/// Looked up anew on every access, so after a reload it returns the new scene's manager;
	/// PauseResumeRestartHome depends on this for its NotSame check.
	/// </summary>
	static PlaneGameManager PM { get { return Scenes.Get<PlaneGameManager>("GameManager"); } }

	[Fact]
	public void StartShowsTheChosenPlane()
	{
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Plane", 1);
		// Set to 0 beforehand so that the later assertion shows starting the scene restores the
		// time scale to 1.
		Time.timeScale = 0;
		// With Plane set to 1, Planes[1] is shown and Planes[0] hidden.
		Assert.Contains("banners removed", AdsAsked(() => Play(2, 0.02f)));
		Assert.Equal(1, Time.timeScale);
		Assert.True(PM.Planes[1].activeSelf);
		Assert.False(PM.Planes[0].activeSelf);
		Assert.True(PM.jetsound.isPlaying);
	}

	[Fact]
	public void BriefingThenOK()
	{
		Play(2, 0.02f);
		PM.LvlStartAnimDone();
		Assert.True(PM.briefingPopup.activeSelf);
		PM.BriefingOK();
		Engine.Run(1);
		// One second after BriefingOK, the popup and both bars have each slid to local position
		// (0, 800, 0).
		foreach (GameObject slid in new[] { PM.briefingPopup, PM.topBar, PM.bottomBar }) Assert.Equal(new Vector3(0, 800, 0), slid.transform.localPosition);
		Assert.True(PM.InGameUI.activeSelf);
		Assert.True(PM.radarCam.activeSelf);
		Assert.True(PM.tiltPopup.activeSelf);
		// The tilt popup is still up 1 s after BriefingOK and gone by 2.1 s.
		Engine.Run(1.1f);
		Assert.False(PM.tiltPopup.activeSelf);
		PM.DisableArrow();
		Assert.False(PM.indicatorArrow.activeSelf);
	}

	[Fact]
	public void SwitchCameraSwapsFullScreenAndInset()
	{
		Play(2, 0.02f);
		// The jet camera sits on a child of JetCam, while the standing camera is on StandingCam
		// itself.
		Camera jet = PM.JetCam.GetComponentInChildren<Camera>(), standing = PM.StandingCam.GetComponent<Camera>();
		PM.SwitchCamera();
		AssertFullScreen(standing, jet);
		PM.SwitchCamera();
		AssertFullScreen(jet, standing);
	}

	/// <summary>
	/// The full camera covers the whole viewport at depth 0. The inset occupies a 0.4 by 0.4 corner
	/// starting at (0.59, 0.55) and is drawn above it at depth 1. Only the full camera keeps its
	/// AudioListener enabled.
	/// </summary>
	static void AssertFullScreen(Camera full, Camera inset)
	{
		Assert.Equal(new Rect(0, 0, 1, 1), full.rect);
		Assert.Equal(0, full.depth);
		Assert.True(full.GetComponent<AudioListener>().enabled);
		Assert.Equal(new Rect(0.59f, 0.55f, 0.4f, 0.4f), inset.rect);
		Assert.Equal(1, inset.depth);
		Assert.False(inset.GetComponent<AudioListener>().enabled);
	}

	[Fact]
	public void CrashExplodesTheJet()
	{
		Play(2, 0.02f);
		// Captured before the crash so the explosion position and the crash camera's aim can be
		// compared against it.
		Vector3 jetAt = PM.Jet.transform.position;
		string asked = AdsAsked(() =>
		{
			PM.PlaneDestroyed();
			Engine.Run(1);
		});
		Transform crashCam = PM.JetDestroyCam.transform;
		Assert.True(crashCam.gameObject.activeSelf);
		Assert.Null(crashCam.parent);
		// Once detached from its parent, the crash camera must point at the jet's old position to
		// within 0.1 degrees.
		Assert.True(Vector3.Angle(crashCam.forward, jetAt - crashCam.position) < 0.1f);
		Assert.False(PM.JetCam.activeSelf);
		Assert.False(PM.InGameUI.activeSelf);
		Assert.Equal(jetAt, Engine.Get("Explosion(Clone)").transform.position);
		Assert.False(PM.Jet.activeSelf);
		Assert.Equal(Vector3.one, PM.crashpopup.transform.localScale);
		Assert.Contains("video ad asked", asked);
	}

	[Fact]
	public void LandingShowsSuccessAndNextLoadsSceneFour()
	{
		Play(2, 0.02f);
		PM.PlaneReached();
		Assert.False(PM.Jet.activeSelf);
		Assert.False(PM.JetCam.activeSelf);
		Assert.True(PM.landingPlane.activeSelf);
		Engine.Frame();
		PM.landingPlane.SendMessage("PlaneLandedAnimComplete");
		Engine.Run(1);
		Assert.Equal("shown", Scenes.Shown("LevelSuccessPanel"));
		PM.NextBTN();
		Assert.True(PM.loadingImage.activeSelf);
		Engine.Frame();
		// Application.loadedLevel changes only on the frame after NextBTN.
		Assert.Equal(4, Application.loadedLevel);
		Assert.NotNull(Scenes.Get<AnimalUIManager>("UIManager"));
	}

	[Fact]
	public void PauseResumeRestartHome()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Play(2, 0.02f);
		PlaneGameManager first = PM;
		// PauseButtonPressed toggles: the first call pauses and requests an interstitial, and the
		// second call below resumes.
		Assert.Contains("interstitial asked: Pause", AdsAsked(PM.PauseButtonPressed));
		Assert.Equal(0, Time.timeScale);
		Assert.False(PM.InGameUI.activeSelf);
		Assert.False(PM.jetsound.isPlaying);
		Engine.Run(1);
		Assert.Equal(Vector3.one, PM.pausepopup.transform.localScale);
		PM.PauseButtonPressed();
		Assert.Equal(1, Time.timeScale);
		Assert.True(PM.InGameUI.activeSelf);
		Assert.True(PM.jetsound.isPlaying);
		Engine.Run(1);
		Assert.Equal(Vector3.zero, PM.pausepopup.transform.localScale);
		// Restarting reloads scene 2 with a fresh manager; Home then loads scene 0, where the
		// Language object exists.
		PM.RestartButtonPressed();
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(first, PM);
		PM.HomeButtonPressed();
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Scenes.Get<LanguageSelection>("Language"));
	}
}
