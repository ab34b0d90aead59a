// Stand-in for Unity's UI (UnityEngine.UI): Text and Image as plain data.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
