// Stand-in for the NGUI plug-in: tweens, popup list, event delegates and localization.
using UnityEngine;

// Runs on unscaled time, so a tween still plays while the game is paused. Disabled until played.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 0.5f;
	public float factor;
	int direction = 1;

	protected UITweener() { enabled = false; }

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	void Update()
	{
		factor = Math.Clamp(factor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
		Apply(factor);
		if (factor == (direction > 0 ? 1 : 0)) enabled = false;
	}

	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

// Euler angles in degrees.
public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class EventDelegate
{
	public delegate void Callback();
	public Callback callback;

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate { callback = callback };
		list.Add(d);
		return d;
	}
}

public class UIPopupList : MonoBehaviour
{
	// The list whose onChange is running.
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelected;

	public string value
	{
		get { return mSelected; }
		set
		{
			mSelected = value;
			UIPopupList previous = current;
			current = this;
			foreach (EventDelegate d in onChange.ToList()) d.callback();
			current = previous;
		}
	}
}

public static class Localization
{
	public static string[] knownLanguages;
	public static string language;
}
