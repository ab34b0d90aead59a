/*
 * Holds driving input state in public fields that other scripts read and set: steering, gear,
 * brake, reverse, acceleration and camera position, all updated by on-screen button handlers.
 */
using UnityEngine;

public class UIController : MonoBehaviour 
{
	public GameManagerTruck GM;
	public float isAccelerate;
	public bool isBraking;
	public int CamPos;
    public GameObject UI_LevelObjective;
    public GameObject UI_MilkSlider;
    public GameObject UI_GearHandle;
	public float SteerValue;
    public GameObject HUDImage;
    public float gearNo;
    public bool isReverse;
    // Use this for initialization
    void Start ()
    {
		GM = GameObject.Find("GameManager").GetComponent<GameManagerTruck>();
		isAccelerate = 0;
        // The vehicle starts braked; HitGasDown or ReverseBtnPressed clears this.
        isBraking = true;
    }

    public void SteerRight()
    {
        print("STEER RIGHT");
        SteerValue = .67f;
    }

    public void SteerLeft()
    {
        SteerValue = -.67f;
    }

    public void SteerIdle()
    {
        print("STEER IDLE");
        SteerValue = 0;
    }

    public void HitGasDown()
	{
        gearNo = 1;
        isBraking = false;
	}

	public void HitGasUp()
    {
        isReverse = false;
        gearNo = 0;
	}

	public void Gear_Drive()
	{
		isAccelerate=1;
        // The handle's local Y marks the gear: 48.7 for drive, −7.5 for neutral and −64.3 for
        // reverse, matching isAccelerate values of 1, 0 and −1.
        UI_GearHandle.GetComponent<RectTransform>().localPosition=new Vector3(24.8f, 48.7f,0);
    }
	public void Gear_N()
    {
        isAccelerate = 0;
        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(24.8f, -7.5f,0);
    }
	public void Gear_Reverse()
    {
        isAccelerate = -1;
        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(24.8f, -64.3f,0);
    }

    public void ReverseBtnPressed()
    {
        isReverse = true;
        isBraking = false;
        gearNo = -1;
    }

    public void ReverseCam()
    {

    }
    public void isBrake(bool brake)
    {
        isBraking = brake;
        // Braking also resets gearNo to 0, cancelling gas or reverse until the button is pressed
        // again.
        gearNo = 0;
    }

    public void ChangeCamera()
    {
        // Any value other than 0 becomes 0, so only 0 and 1 alternate.
        CamPos = CamPos == 0 ? 1 : 0;
        HUDImage.SetActive(!HUDImage.activeSelf);
    }
}
