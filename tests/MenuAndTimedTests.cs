/*
 * Covers the language menu, the globe rotation, the level timer in scene 4 and an obsolete ad
 * option. Each test loads a scene through Play, lets simulated time pass with Engine.Run, and then
 * checks the scene's objects.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Advertisements.Optional;
using UnityEngine.UI;
using Xunit;

public class MenuAndTimedTests : SceneTest
{
	[Fact]
	public void LanguageListFollowsLocalization()
	{
		Localization.language = "English";
		Play(0, 0.02f);
		UIPopupList list = Scenes.Get<UIPopupList>("Language");
		Assert.Equal(Localization.knownLanguages, list.items);
		Assert.Equal("English", list.value);
		list.value = "Deutsch";
		Assert.Equal("Deutsch", Localization.language);
	}

	[Fact]
	public void RotateScriptTurnsAboutUp()
	{
		Play(0, 1);
		Vector3 forward = Engine.Get("Globe").transform.forward;
		// Expected angle is 50 * .2 * .02 = 0.2 radians, converted to degrees (about 11.46) and
		// compared to two decimals. A forward y of near zero shows the turn stays in the
		// horizontal plane.
		Assert.Equal(50 * .2f * .02f * 180 / MathF.PI, Vector3.Angle(Vector3.forward, forward), 2);
		Assert.Equal(0, forward.y, 4);
	}

	[Fact]
	public void TimeOverShowsTheFailPanel()
	{
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Play(4, 0.02f);
		TimerScript timer = Scenes.Get<TimerScript>("GameManager");
		timer.countDownSeconds = 2;
		Engine.Run(0.4f);
		// After 0.4 s the countdown started at 2 has not run out, so the fail panel tween has not
		// started yet.
		Assert.False(Scenes.Get<TweenPosition>("LevelFailPanel").enabled);
		Engine.Run(1);
		Assert.Equal("shown", Scenes.Shown("LevelFailPanel"));
		Assert.Equal("Time Over", Scenes.Get<Text>("Text").text);
		Assert.False(Engine.Get("GameplayUI").activeSelf);
	}

	[Fact]
	public void TimeComesFromTheCurrentLevel()
	{
		// Indexed by the CurrentLevel value; entry 0 is skipped because the loop starts at level
		// 1. One Engine.Step is subtracted because Play has already run one step, so level 2, for
		// example, expects 120 - Engine.Step.
		int[] seconds = { 0, 100, 120, 120, 130, 130, 160, 160, 190, 190, 210, 0 };
		for (int level = 1; level < seconds.Length; level++)
		{
			PlayerPrefs.SetInt("CurrentLevel", level);
			Play(4, 0.02f);
			Assert.Equal(seconds[level] - Engine.Step, Scenes.Get<TimerScript>("GameManager").countDownSeconds, 3);
		}
	}

	[Fact]
	public void ShowOptionsExtendedCarriesAnObsoleteGamerSid()
	{
#pragma warning disable CS0618
		// CS0618 is suppressed because gamerSid is obsolete; the value is read back through the
		// subtype after being stored via a ShowOptions reference.
		ShowOptions options = new ShowOptionsExtended { gamerSid = "gamer 7" };
		Assert.Equal("gamer 7", ((ShowOptionsExtended)options).gamerSid);
#pragma warning restore CS0618
		// Exactly one ObsoleteAttribute must be declared directly on the gamerSid property.
		Assert.Single(typeof(ShowOptionsExtended).GetProperty("gamerSid").GetCustomAttributes(typeof(ObsoleteAttribute), false));
	}
}
