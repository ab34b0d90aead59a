/*
 * Runs one plane scene. Start enables the plane chosen in PlayerPrefs and starts the jet sound,
 * and public handlers called by the UI and other scripts then drive the flow. A crash goes from
 * PlaneDestroyed through the Explode and Gameover coroutines and ends on the crash popup. A
 * landing goes from PlaneReached to planeLandedanimationdone, which shows the success panel.
 * Sounds play only when the "Sound" preference is 1, so a missing key (read as 0) means silence,
 * and isPaused and SELECTED_CAM keep toggle state between presses.
 */
using UnityEngine;
using System.Collections;
using PelderixAdSdk;

public class PlaneGameManager : MonoBehaviour
{
   
	public GameObject Jet;
	public GameObject StandingCam, JetCam, JetDestroyCam;
	public GameObject explisionParticle;
	public GameObject[] Planes;
	public GameObject pausepopup;
	public GameObject crashpopup;
	public GameObject pauseButton, camerabutton;
	public GameObject slider, controller;
	private bool isPaused;
	
	/// <summary>
	/// These two values only need to differ from each other, since SELECTED_CAM is compared against
	/// them to tell which view is full-screen.
	/// </summary>
	private int STANDINGCAM=324;
	private int JETCAM=542;
	private int SELECTED_CAM;

    //Audio Mangers
    public GameObject Gamesounds;
    public AudioSource buttonTap;
    public AudioSource ambiancesound;
    public AudioSource jetsound;
    public AudioSource explodesound;

    public enum GameState
    {
        InPlay,
        Paused,
        Crashed
    }

    private GameState gameState;
    public GameObject indicatorArrow;
    public GameObject landingPlane;
    public GameObject InGameUI;
    public GameObject briefingPopup;
    public GameObject topBar, bottomBar;
    public GameObject radarCam;
    public GameObject tiltPopup;
    public GameObject loadingImage;
    public GameObject levelSuccessPanel;

    void Start ()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here in case the
        // previous scene was left paused.
        Time.timeScale = 1f;
        MelrovikAds.logScreen("Plane Scene");
        MelrovikAds.destroyBanners();
        QualitySettings.pixelLightCount=0;
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            jetsound.Play();
        }
        SELECTED_CAM = JETCAM;
        print("PlaneSelected" + PlayerPrefs.GetInt("Plane"));
        // The stored index must lie within Planes; a missing "Plane" key reads as 0 and enables
        // the first plane.
        Planes[PlayerPrefs.GetInt("Plane")].SetActive(true);
    }

    public void PlaneReached()
    {
        Jet.SetActive(false);
        JetCam.SetActive(false);
        landingPlane.SetActive(true);
    }

    public void PlaneDestroyed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            explodesound.Play();
            jetsound.Stop();
        }
        // Detached from its parent so that moving or deactivating that parent no longer moves or
        // hides the crash camera; it is aimed at the jet once here, not tracked.
        JetDestroyCam.transform.parent = null;
        JetDestroyCam.transform.LookAt(Jet.transform);
        JetCam.SetActive(false);
        JetDestroyCam.SetActive(true);
        gameState = GameState.Crashed;
		InGameUI.SetActive (false);
        // Started by name, so renaming Explode or Gameover would silently break the coroutine
        // chain that ends on the crash popup.
        StartCoroutine("Explode");
    }

    public void SwitchCamera()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            buttonTap.Play();
        }
        // Start sets JETCAM, so the first press takes the else branch and makes the standing
        // camera full-screen. Each branch swaps the viewports: the full view gets rect (0,0,1,1)
        // and depth 0, and the inset gets (0.59,0.55,0.4,0.4), spanning x 0.59–0.99 and y
        // 0.55–0.95 at the top right, with depth 1 so it draws on top. Only one AudioListener is
        // left enabled at a time.
        if (SELECTED_CAM==STANDINGCAM)
        {
            SELECTED_CAM=JETCAM;
            JetCam.GetComponentInChildren<Camera>().rect=new Rect(0,0,1,1);
            StandingCam.GetComponent<Camera>().rect=new Rect(0.59f,0.55f,0.4f,0.4f);
            StandingCam.GetComponent<Camera>().depth=1;
            JetCam.GetComponentInChildren<Camera>().depth=0;
            JetCam.GetComponentInChildren<AudioListener>().enabled=true;
            StandingCam.GetComponent<AudioListener>().enabled=false;
        }
        else
        {
            SELECTED_CAM=STANDINGCAM;
            JetCam.GetComponentInChildren<Camera>().rect=new Rect(0.59f,0.55f,0.4f,0.4f);
            StandingCam.GetComponent<Camera>().rect=new Rect(0,0,1,1);
            StandingCam.GetComponent<Camera>().depth=0;
            JetCam.GetComponentInChildren<Camera>().depth=1;
            JetCam.GetComponentInChildren<AudioListener>().enabled=false;
            StandingCam.GetComponent<AudioListener>().enabled=true;
        }
    }

    public void PauseButtonPressed()
	{
        // Jet sound is stopped on pause and restarted on resume.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            jetsound.Stop();
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            buttonTap.Play();
        }
		// isPaused alternates, so the same button both pauses and resumes.
		if(!isPaused)
		{
         
            pausepopup.GetComponent<TweenScale>().Play();
			isPaused=true;

            // With timeScale at 0, scaled-time waits in this class, such as the two seconds in
            // DisableTiltPopup, hold until resume.
            Time.timeScale=0;
			InGameUI.SetActive (false);
            gameState = GameState.Paused;
            callAds();
        }
		else
		{
            
            Time.timeScale = 1;
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                jetsound.Play();
            }
            pausepopup.GetComponent<TweenScale>().PlayReverse();
            isPaused = false;
			InGameUI.SetActive (true);
            gameState = GameState.InPlay;
        }
	}
   
	public void RestartButtonPressed()
	{
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            buttonTap.Play();
        }
        // Reset before loading because otherwise the pause would carry into the reloaded scene.
        Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void HomeButtonPressed()
	{
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            buttonTap.Play();
        }
        Time.timeScale = 1;
		Application.LoadLevel (0);
	}

    public void DisableArrow()
    {
        if (indicatorArrow.activeSelf)
        {
            indicatorArrow.SetActive(false);
        }
    }

    IEnumerator Explode()
    {
        // A zero wait still defers the rest to a later frame instead of running it inside
        // PlaneDestroyed.
        yield return new WaitForSeconds(0);
        Instantiate(explisionParticle, Jet.transform.position, new Quaternion(0, 0, 0, 0));
        Jet.SetActive(false);
        StartCoroutine("Gameover");
    }

    IEnumerator Gameover()
    {
        yield return new WaitForSeconds(0);
        crashpopup.GetComponent<TweenScale>().Play();
        MelrovikAds.showUnityVideo();
    }

    /// <summary>
    /// Called from PlaneLanded.PlaneLandedAnimComplete once the landing animation reports
    /// completion.
    /// </summary>
    public void planeLandedanimationdone()
    {
        InGameUI.SetActive(false);
        levelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
        StartCoroutine("ShowAD");
    }

    IEnumerator ShowAD()
    {
        yield return new WaitForSeconds(0);
        MelrovikAds.showUnityVideo();
    }

    public void NextBTN()
    {
        loadingImage.SetActive(true);
        Application.LoadLevel(4);
    }

    public void LvlStartAnimDone()
    {
        briefingPopup.SetActive(true);
    }

    /// <summary>
    /// Dismissing the briefing brings in the play UI and bars; the tilt popup stays for two seconds
    /// of scaled time before DisableTiltPopup hides it.
    /// </summary>
    public void BriefingOK()
    {
        briefingPopup.GetComponent<TweenPosition>().PlayForward();
        InGameUI.SetActive(true);
        topBar.GetComponent<TweenPosition>().PlayForward();
        bottomBar.GetComponent<TweenPosition>().PlayForward();
        radarCam.SetActive(true);
        StartCoroutine("DisableTiltPopup");
    }

    IEnumerator DisableTiltPopup()
    {
        yield return new WaitForSeconds(2f);
        tiltPopup.SetActive(false);
    }
   
    void callAds()
    {
        AlternateAdCall.CallInterstitialAd("Pause");
    }
}
