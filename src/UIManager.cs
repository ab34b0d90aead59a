/*
 * Runs the truck scene's menus: pause and resume, restart, next and home, plus the success and
 * fail panels, with ad calls on pause and on the result panels. Pause records which AudioSources
 * were playing and whether the gameplay UI was shown, and resume restores exactly those, so a
 * resume must follow a pause. Each scene change first resets timeScale, because it carries over
 * between scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PelderixAdSdk;

public class UIManager : MonoBehaviour 
{
	GameManagerTruck GM;
	AudioSource btnTap;
    bool isGPUI;

    public GameObject Loading;
    public GameObject GameplayUI, PausePanel, LevelSuccessPanel, LevelFailPanel;
    public bool InGamePause;
    AudioSource[] GamePlayAudios;
    List<AudioSource> tempAS;
	// Use this for initialization
	void Start()
    {
        MelrovikAds.logScreen("Horse Transport Screen");
        btnTap = GameObject.Find ("BtnTap").GetComponent<AudioSource> ();
		GM = GameObject.Find("GameManager").GetComponent<GameManagerTruck>();
		// From level 10 on, the success panel's first child is hidden and its second is moved to y
		// −13.
		if (GM.CurrentLevelNum >= 10)
		{
			LevelSuccessPanel.transform.GetChild (0).gameObject.SetActive (false);
			LevelSuccessPanel.transform.GetChild (1).transform.localPosition = new Vector3 (0f, -13f, 0f);
		}
	}


	public void PauseBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        // Audio is collected before timeScale is set to 0; tempAS keeps only the sources that were
        // playing at this moment.
        StopnPlayAudio(false);
        Time.timeScale = 0;
        // Saved so that resume shows the gameplay UI only if it was visible before the pause,
        // since stop sequences hide it for a while.
        isGPUI = GameplayUI.activeSelf;
        PausePanel.GetComponent<TweenPosition>().PlayForward();
        GameplayUI.SetActive(false);

        GM.gameState = GameManagerTruck.GameState.InPause;
        InGamePause = true;
        AlternateAdCall.CallInterstitialAd("Pause");
    }

    public void ResumeBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        // Restarts only the sources stopped by the last pause. tempAS is created by a pause, so
        // this needs an earlier PauseBtnPressed.
        StopnPlayAudio(true);
        Time.timeScale = 1;
        PausePanel.GetComponent<TweenPosition>().PlayReverse();
        GameplayUI.SetActive(isGPUI);
        InGamePause = false;
        GM.gameState = GameManagerTruck.GameState.InGame;
    }

    public void RestartBtnPressed()
	{
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale=1;
        Loading.SetActive(true);
        Application.LoadLevel(4);
    }

    public void NextBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        Loading.SetActive(true);
        Application.LoadLevel(1);
    }

    public void HomeBtnPressed()
	{
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale=1; 
        Loading.SetActive(true);
        Application.LoadLevel(0);
    }

    public void EnableGamePlayUI()
    {
        GameplayUI.SetActive(true);
    }

    public void DisableGamePlayUI()
    {
        GameplayUI.SetActive(false);
    }

    public void ShowLevelSuccess()
    {
        GameplayUI.SetActive(false);
        LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
        StartCoroutine("ShowAdSuccess");
    }

    public void ShowLevelFail()
    {
        GameplayUI.SetActive(false);
        LevelFailPanel.GetComponent<TweenPosition>().PlayForward();
        StartCoroutine("ShowAdFail");
    }
    IEnumerator ShowAdSuccess()
    {
        yield return new WaitForSeconds(0);
        // The video is requested only if an object named UnityAds exists, and that object must
        // have a ShowUnityVideo method to receive the message.
        if (GameObject.Find("UnityAds"))
        {
            GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
        }
    }
    IEnumerator ShowAdFail()
    {
        yield return new WaitForSeconds(0);

        if (GameObject.Find("UnityAds"))
        {
            GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
        }
    }

    void StopnPlayAudio(bool Active)
    {
        if (Active)
        {
            for (int i = 0; i < tempAS.Count; i++)
            {
                tempAS[i].Play();
            }
        }
        else
        {
            // A fresh list on each pause, so sources from an earlier pause are not replayed again.
            tempAS = new List<AudioSource>();
            GamePlayAudios = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < GamePlayAudios.Length; i++)
            {
                if (GamePlayAudios[i].isPlaying)
                {
                    tempAS.Add(GamePlayAudios[i]);
                }
            }
            for (int i = 0; i < tempAS.Count; i++)
            {
                tempAS[i].Stop();
            }
        }
    }
}
