using UnityEngine;
using Xunit;

// The scene is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	protected static void Play(int scene, float seconds)
	{
		Scenes.Load(scene);
		Engine.Run(seconds);
	}

	// What the ad SDK stand-in was asked while the action ran.
	protected static string AdsAsked(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter asked = new StringWriter();
		Console.SetOut(asked);
		try { action(); }
		finally { Console.SetOut(console); }
		return asked.ToString();
	}
}
