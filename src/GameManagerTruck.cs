/*
 * Sets up and runs one level of a stop-visiting vehicle game. Awake reads the unlocked level from
 * PlayerPrefs and activates that child of Levels. It then scans the level's children for start,
 * end, pickup and stop markers, places the vehicle at the start and begins the game coroutine.
 * Each StopDone call lowers the remaining stop count and retargets the nearest stop. When no stops
 * remain, it either sets MoveToEnd on pickup levels or checks for level end. Update eases the main
 * camera toward the vehicle once MoveCamera has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManagerTruck : MonoBehaviour
{
	/// <summary>
	/// Stops not yet visited: raised once per "Stop" child in SetStartEndPoints and lowered by
	/// StopDone.
	/// </summary>
	private int StopsCount;
	public GameObject[] ForkLifters;
	[HideInInspector] public GameObject Bus;
	public GameObject Levels;
	public GameObject StartPoint;
	public GameObject EndPoint;
	public int CurrentLevelNum;
	public int CurrentForkLifterNum;
	GameObject CurrentLevelObject;
	public bool isLifterFull;
	public bool PickupLevel;
	List<GameObject> objectsList;
	
	bool pointToCar;
	bool noFind;
	public Text CarCountText;
	
	public GameObject briefingPanel;
	
	public Texture[] BriefingPopups;
	
	public GameObject CameraMain;
	
	bool MoveToEnd;
	
	public GameObject TrafficText;
	
	public GameObject SideCam;
	public GameObject parkingImage;
	public Animation BusDoor;
	public AudioSource dooropen;
	[HideInInspector] public string gameoverTextGM;
	
	UIController UI_Controller;
	
	public enum GameState
	{
		None,
		InGame,
		LevelSuccess,
		LevelFail,
		InPause
	}
	
	public GameState gameState;
	
	public Material[] horsematerials;	
	
	public GameObject trailerHorse;
	
	/// <summary>
	/// GetClosestStop writes the nearest objectsList position into index, and StopDone removes that
	/// entry. A stop 1000 or more units away is never chosen, and if none is nearer, index keeps
	/// its old value.
	/// </summary>
	float currentMin=1000f; int index;
	
	public GameObject Canvas;
	public GameObject animTruck;
	public GameObject endTruckPos,endCamPos,endHorsePos;
	
	bool canMoveEndHorse;
	bool moveCamera;
	
	void Awake()
	{
		// A far clip of 1 hides nearly the whole scene until StartGame raises it to 150.
		CameraMain.GetComponent<Camera>().farClipPlane=1f;
		UI_Controller=GameObject.Find("UIController").GetComponent<UIController>();
		
		// Level numbers are 1-based, so level 1 maps to child 0 of Levels below.
		CurrentLevelNum=PlayerPrefs.GetInt("UnlockedLevelRampage",1);
		CurrentForkLifterNum=1;
		objectsList=new List<GameObject>();
		Bus = ForkLifters[CurrentForkLifterNum-1] ;
		
		
		CurrentLevelObject=Levels.transform.GetChild(CurrentLevelNum-1).gameObject;
		
	
		// Must run before the vehicle is placed, because it replaces StartPoint with the level's
		// START child and fills objectsList.
		SetStartEndPoints();
		
		CurrentLevelObject.SetActive(true);
		
		print("Lift Object Count: "+StopsCount);
		
		
		Bus.transform.position=StartPoint.transform.position;
		Bus.transform.rotation=StartPoint.transform.rotation;
		GetClosestStop ();
		
		HorseLoaded();
		
	}
	void Start()
	{
		if(Application.loadedLevel==3)
		{
		}

	}
	IEnumerator PlayAnimationInnLoop()
	{
		yield return new WaitForSeconds(5f);
		animTruck.transform.FindChild("BackParent").transform.GetChild(0).transform.FindChild("Dinos").transform.GetChild(CurrentLevelNum-1).GetComponent<Animation>().Play("idle");
		// The coroutine restarts itself, so the level's animation in Dinos replays "idle" every 5
		// seconds.
		StartCoroutine(PlayAnimationInnLoop());
	}
	void ASD()
	{
		MoveCamera();
	}
	void SetStartEndPoints()
	{
		PickupLevel=false;
		// Names must match exactly. A later START or EndPoint child overrides an earlier one, and
		// if none exists the Inspector value stays.
		foreach (Transform child  in CurrentLevelObject.transform) 
		{
			if(child.gameObject.name=="START")
			{
				StartPoint=child.gameObject;
			}
			if(child.gameObject.name=="EndPoint")
			{
				EndPoint=child.gameObject;
			}
			if(child.gameObject.name=="PickupLevel")
			{
				PickupLevel=true;
			}
			
			print("PICK UP LEVEL: "+PickupLevel);
			
			if(child.gameObject.name=="Stop")
			{
				StopsCount=StopsCount+1;
				objectsList.Add(child.gameObject);
			}
		}
	}

	void GetClosestStop()
	{
		currentMin=1000f;
		float distance; 

		for (int i=0;i<objectsList.Count;i++) 
		{
			distance=Vector3.Distance(Bus.transform.position,objectsList[i].transform.position);
			// Strict less-than keeps the first of two equally near stops. For example, distances
			// 12, 5 and 5 give index 1.
			if(distance<currentMin)
			{
				currentMin=distance;
				index=i;
			}
		}
	}
	
	public void HorseLoaded()
	{
		StartCoroutine("StartGame");
	}
	IEnumerator StartGame()
	{
		// A zero wait still defers the rest of the coroutine to a later frame.
		yield return new WaitForSeconds(0f);
		gameState=GameState.InGame;
		GameObject.Find("UIManager").GetComponent<UIManager>().EnableGamePlayUI();
		CameraMain.GetComponent<Camera>().farClipPlane=150;
		MoveToEnd=true;
		Bus.SetActive(true);
		yield return new WaitForSeconds(3f);
		
		briefingPanel.GetComponent<TweenPosition>().PlayForward();
	}
	
	public void CheckLevelEnd()
	{
		print("==========CHECK LEVEL END==============");
		// The less-than-or-equal test also ends a level that had no Stop children at all.
		if(StopsCount<=0)
		{
			gameState=GameState.LevelSuccess;
			UI_Controller.isBrake(true);
			StartCoroutine("callLevelSuccess");
		}
	}
	IEnumerator callLevelSuccess()
	{
		yield return new WaitForSeconds(4.5f);
		LevelSuccess();
		yield return new WaitForSeconds(0.5f);
		canMoveEndHorse=false;
	}
	
	void MoveCamera()
	{
		MonoBehaviour[] CameraScripts=CameraMain.GetComponents<MonoBehaviour>();
		// Only the first MonoBehaviour on the camera is disabled, so this depends on component
		// order.
		CameraScripts[0].enabled=false;
		moveCamera=true;
	}
	public void StopDone()
	{
		StopsCount=StopsCount-1;
		if(StopsCount>0)
		{
			// Only runs while stops remain, so the final stop's entry is not removed. For example,
			// with 3 stops: 2 remain, the entry is removed and the nearest is recomputed; the
			// third call reaches 0 and takes the else branch.
			objectsList.RemoveAt(index);
			currentMin=1000f;
			GetClosestStop();
		}
		else
		{
			if(PickupLevel)
			{
				MoveToEnd=true;
			}
			else 
			{
				MoveToEnd=false;
				
				CheckLevelEnd();
			}
		}
			
	
	}
	
	public void LevelSuccess()
	{
		print("=============LEVEL SUCCESS=============");
		
		// Unlocks only when the highest unlocked level is cleared. With 4 unlocked, clearing level
		// 4 stores 5, while clearing level 2 gives 3, which is not above 4.
		if(CurrentLevelNum+1>PlayerPrefs.GetInt("UnlockedLevelRampage",1))
		{
			PlayerPrefs.SetInt("UnlockedLevelRampage",PlayerPrefs.GetInt("UnlockedLevelRampage",1)+1);
		}
		
		animTruck.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotationX|
														RigidbodyConstraints.FreezeRotationY|
														RigidbodyConstraints.FreezeRotationZ|
														RigidbodyConstraints.FreezePositionX|
														RigidbodyConstraints.FreezePositionY|
														RigidbodyConstraints.FreezePositionZ;
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelSuccess();
	}
	public void LevelFailed()
	{
		print("=============LEVEL FAILED=============");
		gameState=GameState.LevelFail;
		animTruck.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotationX|
														RigidbodyConstraints.FreezeRotationY|
														RigidbodyConstraints.FreezeRotationZ|
														RigidbodyConstraints.FreezePositionX|
														RigidbodyConstraints.FreezePositionY|
														RigidbodyConstraints.FreezePositionZ;
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelFail();
		// GameObject.Find only returns active objects, so the panel must be active after
		// ShowLevelFail.
		GameObject.Find("LevelFailPanel").transform.FindChild("Text").GetComponent<Text>().text=gameoverTextGM;
	}
	
	public void ShowTrafficText(float damage)
	{
		TrafficText.SetActive(true);
		StartCoroutine("HideTrafficText");
	}
	public void ChangeCamTarget()
	{
		// Ends a stop's side-camera view: SideCam goes back under CameraMain.
		SideCam.GetComponent<Camera>().depth=CameraMain.GetComponent<Camera>().depth-1;
	}
	IEnumerator HideTrafficText()
	{
		yield return new WaitForSeconds(2f);
		TrafficText.SetActive(false);
	}
	
	
	void Update()
	{
		if(gameState==GameState.InGame)
		{

		}
	
		
		if(moveCamera)
		{
			// A Lerp factor of deltaTime closes a fraction of the remaining gap each frame, so the
			// camera approaches the vehicle's second child without ever quite reaching it. LookAt
			// then sets the final rotation.
			CameraMain.transform.position=Vector3.Lerp(CameraMain.transform.position,Bus.transform.GetChild(1).transform.position,Time.deltaTime);
			CameraMain.transform.rotation=Quaternion.Lerp(CameraMain.transform.rotation,Bus.transform.GetChild(1).transform.rotation,Time.deltaTime);
			
				CameraMain.transform.LookAt(Bus.transform);
		}
	}

}
