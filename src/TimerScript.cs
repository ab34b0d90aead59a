/*
 * Counts a level's time down and shows it as mm:ss. In scene index 4 the start time comes from a
 * table keyed by the "CurrentLevel" preference, and failure goes to AnimalUIManager. In any other
 * scene the time is read from the level object, the count runs only in the InGame state, and
 * failure goes to GameManagerTruck. Both paths set the fail panel's text to "Time Over".
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour 
{

	public Text countDownText;
	public float countDownSeconds;

	void Start()
	{
		if (Application.loadedLevel != 4) {
			// The level number is 1-based, so level 3 reads child 2 of Levels. The child tagged
			// "time" holds the seconds in its name: a child named "90" gives 90 seconds, and
			// float.Parse throws on a non-numeric name.
			foreach (Transform kid in gameObject.GetComponent<GameManagerTruck> ().Levels.transform.GetChild (gameObject.GetComponent<GameManagerTruck> ().CurrentLevelNum - 1).transform) {
				if (kid.tag == "time") {
					countDownSeconds = float.Parse (kid.name);
				}
			}
		} else {
			// A missing key reads as 1, giving 100 seconds; levels outside 1–10 keep the inspector
			// value.
			if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 1) {
				countDownSeconds = 100;
			} else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 2 || PlayerPrefs.GetInt ("CurrentLevel", 1) == 3) {
				countDownSeconds = 120;
			} else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 4 || PlayerPrefs.GetInt ("CurrentLevel", 1) == 5) {
				countDownSeconds = 130;
			} else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 6 || PlayerPrefs.GetInt ("CurrentLevel", 1) == 7) {
				countDownSeconds = 160;
			} else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 8 || PlayerPrefs.GetInt ("CurrentLevel", 1) == 9) {
				countDownSeconds = 190;
			} else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 10) {
				countDownSeconds = 210;
			}
		}
	}
	void FixedUpdate()
    {
		if (Application.loadedLevel != 4) {
			if (gameObject.GetComponent<GameManagerTruck> ().gameState == GameManagerTruck.GameState.InGame) {
				// Inside FixedUpdate, Time.deltaTime returns the fixed step, so this subtracts
				// game seconds per physics tick.
				countDownSeconds -= Time.deltaTime;
				// Example: for 125.3 seconds, rounding gives 125 and 125 / 60 = 2.08, floored to
				// 2. Then 125.3 % 60 = 5.3, rounded to 5, so the text reads "02:05".
				float minutes = Mathf.Floor (Mathf.RoundToInt (countDownSeconds) / 60f);
				// Seconds are rounded, so 59.6 gives 60; that case is shown as "00" below, with the minute counted.
				float seconds = Mathf.RoundToInt (countDownSeconds % 60);
				string mint = string.Empty;
				string secs = string.Empty;
				if (minutes < 10) {
					mint = "0" + minutes.ToString ();
				} else {
					mint = minutes.ToString ();
				}
				if (seconds < 10) {
					secs = "0" + Mathf.RoundToInt (seconds).ToString ();
				} else {
					secs = seconds.ToString ();
				}
				if (seconds == 60) {
					secs = "00";
				}
				countDownText.text = mint + ":" + secs;
				// This matches the text "00:01", which shows while the remaining time is just over
				// 0.5 to just under 1.5 seconds, so the level fails about a second before zero.
				if (mint == "00" && secs == "01") {
					print ("LEVEL FAILED");
					GetComponent<GameManagerTruck> ().LevelFailed ();
					GameObject.Find ("LevelFailPanel").transform.FindChild ("Text").GetComponent<Text> ().text = "Time Over";
				}
			}
		} else {
			countDownSeconds -= Time.deltaTime;
			float minutes = Mathf.Floor (Mathf.RoundToInt (countDownSeconds) / 60f);
			float seconds = Mathf.RoundToInt (countDownSeconds % 60);
			string mint = string.Empty;
			string secs = string.Empty;
			if (minutes < 10) {
				mint = "0" + minutes.ToString ();
			} else {
				mint = minutes.ToString ();
			}
			if (seconds < 10) {
				secs = "0" + Mathf.RoundToInt (seconds).ToString ();
			} else {
				secs = seconds.ToString ();
			}
			if (seconds == 60) {
				secs = "00";
			}
			countDownText.text = mint + ":" + secs;
			if (mint == "00" && secs == "01") {
				print ("LEVEL FAILED");
				GameObject.Find ("UIManager").GetComponent<AnimalUIManager> ().CallLevelFail ();
				GameObject.Find ("LevelFailPanel").transform.FindChild ("Text").GetComponent<Text> ().text = "Time Over";
			}
		}
     
    }
}
