using UnityEngine;

/// <summary>
/// Scene 4 UI: the level fail panel when the timer runs out.
/// </summary>
public class AnimalUIManager : MonoBehaviour
{
	public GameObject GameplayUI, LevelFailPanel;

	public void CallLevelFail()
	{
		GameplayUI.SetActive(false);
		LevelFailPanel.GetComponent<TweenPosition>().PlayForward();
	}
}
