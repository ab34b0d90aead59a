// Stand-in for Unity's player loop, time, scene loading, PlayerPrefs and Resources. Engine is what the example
// drives in Unity's place: it loads scenes through the example's builder and runs frames.
using System.Collections;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return Engine.Step; } }
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The scene is built after the running frame.
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Engine.pendingLevel = index;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class QualitySettings
	{
		public static int pixelLightCount;
	}

	public static class Resources
	{
		// No assets ship with the scripts, so nothing is found.
		public static Object Load(string path) { return null; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Engine
	{
		public const float Step = 0.02f;
		public static Action<int> SceneBuilder;
		internal static int pendingLevel = -1;
		static int frameCount;
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		// Clears the scene and builds scene n.
		public static void Load(int n)
		{
			pendingLevel = -1;
			GameObject.all.Clear();
			routines.Clear();
			Application.loadedLevel = n;
			SceneBuilder(n);
		}

		// Any object by name, inactive ones too.
		public static GameObject Get(string name) { return GameObject.all.Find(g => g.name == name); }

		public static void Run(float seconds)
		{
			for (int i = (int)MathF.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.unscaledDeltaTime = Step;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.awoken))
			{
				b.awoken = true;
				b.Call("Awake", null);
			}
			foreach (MonoBehaviour b in live.Where(b => b.enabled && !b.started && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				b.Call("Start", null);
			}
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in live.Where(b => b.enabled && b.started && b.gameObject.activeInHierarchy)) b.Call(message, null);
			foreach (Routine r in routines.ToList())
				if (r.frame < frameCount && Time.time >= r.resumeAt) Resume(r);
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		internal static void StartRoutine(IEnumerator body)
		{
			Resume(new Routine { body = body });
		}

		// Runs to the next yield; WaitForSeconds counts scaled time, anything else waits a frame.
		static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			r.resumeAt = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frameCount;
			routines.Add(r);
		}

		internal static IEnumerator After(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}
	}
}
