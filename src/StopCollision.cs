/*
 * Turns a stop zone into a timed parking check for the player. Staying inside the trigger fills
 * parkingImage over one second, and leaving early resets the fill. On completion the bus is halted
 * and two coroutine chains run: one brakes after 0.2 seconds, and one waits the stop sound's
 * length plus one second, then opens the barrier, returns control and calls GM.StopDone. The door
 * and passenger path, StartAnimations into PlayStudentAnimation, MakeMan1 and ChangeCam, moves
 * SideCam to the "Campos" child and spawns walking people. isRight, originalBusRotation and
 * LastCamPos are saved by the parking check and read by these later steps.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class StopCollision : MonoBehaviour {

    /// <summary>
    /// Set once the parking check completes; all three trigger handlers test it, so each zone
    /// counts only once.
    /// </summary>
    public bool isDone;
    GameManagerTruck GM;
    bool CanMove;
    bool MoveManOut1;
    bool MoveManOut2;
    /// <summary>
    /// True spawns people at the bus's child 1 and false at child 2; it is worked out in
    /// OnTriggerStay.
    /// </summary>
    bool isRight;
    UIManager UI_Manager;
    UIController UI_Controller;
    GameObject SideCam;
    GameObject MainCamera;
    bool CanLookat;
    public bool isOnRight;
    int LastCamPos;
    public GameObject parkingImage;
    float curr_time;
    Quaternion originalBusRotation;
    bool canMoveDog;
    AudioSource StopTruckSound, GoSound;
    GameObject MAN;

	// Use this for initialization
	void Start ()
    {
        // These lookups need scene objects named GameManager, UIManager, UIController and Sounds.
        // The inspector value of parkingImage is replaced by the game manager's.
        GM = GameObject.Find("GameManager").GetComponent<GameManagerTruck>();
        UI_Manager = GameObject.Find("UIManager").GetComponent<UIManager>();
        UI_Controller = GameObject.Find("UIController").GetComponent<UIController>();
        SideCam = GM.SideCam;
        parkingImage = GM.parkingImage;
        StopTruckSound = GameObject.Find("Sounds").transform.FindChild("StopTruck").GetComponent<AudioSource>();
        GoSound = GameObject.Find("Sounds").transform.FindChild("GoTruck").GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(CanMove)
        {
            foreach (Transform kid in this.gameObject.transform)
            {
            }
        }
        if(CanLookat && SideCam)
        {
            SideCam.transform.LookAt(MAN.transform.position);
        }
        if(canMoveDog)
        {
            this.transform.FindChild("Dog").Translate(0, 0, 2f * Time.deltaTime);
        }
    }

    

    void PlayStudentAnimation()
    {
        if (GM.PickupLevel == true)
        {
            Animator[] anims = this.gameObject.GetComponentsInChildren<Animator>();
            foreach (Animator a in anims)
            {
                a.SetFloat("Speed", 0.6f);
            }
            foreach (Transform kid in this.gameObject.transform)
            {
                if (kid.name == "Campos")
                {
                    SideCam.transform.position = kid.transform.position;
                    SideCam.transform.rotation = kid.transform.rotation;
                    SideCam.GetComponent<Camera>().depth = 1;
                    UI_Manager.DisableGamePlayUI();
                    UI_Controller.isBrake(true);
                    StartCoroutine("ChangeCam");
                }
            }
            CanMove = true;

        }
        else
        {
            if (this.gameObject.tag == "StopPoint")
            {
                print("STOP POINTTTT");
                MakeMan1();
                Invoke("MakeMan1", 1.7f);
            }
            else
            {
                print("HOME POINTTTT");
                MakeMan1();
            }
            foreach (Transform kid in this.gameObject.transform)
            {
                if (kid.name == "Campos")
                {
                    SideCam.transform.position = kid.transform.position;
                    SideCam.transform.rotation = kid.transform.rotation;
                    SideCam.GetComponent<Camera>().depth = 1;
                    UI_Manager.DisableGamePlayUI();
                    UI_Controller.isBrake(true);
                    StartCoroutine("ChangeCam");
                }
            }
        }
        // Runs straight after the branch above, so the icon, ground piece, collider and renderer
        // are hidden and StopDone is reported while ChangeCam is still waiting.
        this.transform.FindChild("stopicon").gameObject.SetActive(false);
        this.transform.FindChild("ground 16").gameObject.SetActive(false);
        this.GetComponent<BoxCollider>().enabled = false;
        this.gameObject.GetComponent<Renderer>().enabled = false;
        GM.StopDone();

    }

    void MakeMan1()
    {
        // The int overload excludes the upper bound, so this picks 1, 2 or 3 and loads "Man1",
        // "Man2" or "Man3" from Resources.
        int ChildRandom = Random.Range(1, 4);
        GameObject clone = Instantiate(Resources.Load("Man" + ChildRandom)) as GameObject;
        MAN = clone;
        if (isRight)
        {
            clone.transform.position = GM.Bus.transform.GetChild(1).position;
            clone.transform.rotation = GM.Bus.transform.GetChild(1).rotation;
        }
        else
        {
            clone.transform.position = GM.Bus.transform.GetChild(2).position;
            clone.transform.rotation = GM.Bus.transform.GetChild(2).rotation;
        }
        if (clone.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.FreezeRotation)
        {
            clone.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }
        clone.GetComponent<Animator>().SetFloat("Speed", 0.5f);
        MoveManOut1 = true;

        // Each spawned person is destroyed four seconds after it appears.
        Destroy(clone, 4);
    }

    void OnTriggerEnter(Collider ColObj)
    {
        if (ColObj.tag == "Player" && !isDone)
        {
            parkingImage.GetComponent<Image>().fillAmount = 0;
            parkingImage.SetActive(true);
        }
    }

    void OnTriggerStay(Collider ColObj)
    {
        if (ColObj.tag == "Player")
        {
            if (!isDone)
            {
                print("STOP DONE");
                // The angle between the stop's forward axis and the direction from the player to
                // the stop tells which side the player is on. Below 90 degrees isRight copies
                // isOnRight, and above 90 it is the opposite. Exactly 90 leaves the previous
                // value.
                Vector3 posDiff = this.transform.position - ColObj.transform.position;
                Vector3 posDir = this.transform.forward;
                float angle = Vector3.Angle(posDiff, posDir);
                if (angle < 90)
                {
                    if (isOnRight)
                    {
                        isRight = true;
                    }
                    else
                    {
                        isRight = false;
                    }
                }
                else if (angle > 90)
                {
                    if (isOnRight)
                    {
                        isRight = false;
                    }
                    else
                    {
                        isRight = true;
                    }
                }

                // The step that passes 1.0 still adds and sets a fill above 1, and the next stay
                // call completes the stop. Example: at 0.99, adding 0.02 gives 1.01; the following
                // call takes the else branch, sets 1.0 and finishes.
                if (curr_time <= 1.0f)
                {
                    curr_time += Time.deltaTime;
                    parkingImage.GetComponent<Image>().fillAmount = curr_time / 1.0f;
                }
                else
                {
                    LastCamPos = UI_Controller.CamPos;
                    curr_time = 1.0f;
                    parkingImage.GetComponent<Image>().fillAmount = curr_time / 1.0f;
                    parkingImage.SetActive(false);
                    isDone = true;
                    print("STOPPED " + GM.Bus.transform.position);
                    // Saved so ChangeCam can restore the bus rotation later, just as LastCamPos
                    // above is restored into UI_Controller.CamPos.
                    originalBusRotation = GM.Bus.transform.rotation;
                    // Zeroing velocity halts the bus at once; the brake from BrakeBus follows 0.2
                    // seconds later.
                    GM.Bus.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    StartCoroutine("BrakeBus");
                    StartCoroutine("StartDogAnimation");
                    
                }
            }
            
        }
    }

    void OnTriggerExit(Collider ColObj)
    {
        if (ColObj.tag == "Player" && !isDone)
        {
            // Leaving before completion discards progress, so the full second must be spent inside
            // in one visit.
            curr_time = 0.0f;
            parkingImage.GetComponent<Image>().fillAmount = 0;
            parkingImage.SetActive(false);
        }
    }

    IEnumerator StartDogAnimation()
    {
        // The delay equals the StopTruck clip's length, so that AudioSource needs a clip assigned.
        yield return new WaitForSeconds(StopTruckSound.clip.length);
        PlayDogAnimation();
    }

    void PlayDogAnimation()
    {
        StartCoroutine("StopDogMove");
    }

    IEnumerator StopDogMove()
    {
        yield return new WaitForSeconds(1f);
        // The barrier part is found by the child path "barrier/Box002". The hiding below matches
        // PlayStudentAnimation's, except that the renderer stays on.
        this.transform.FindChild("barrier").FindChild("Box002").GetComponent<TweenRotation>().PlayForward();
        UI_Controller.isBrake(false);
        UI_Manager.EnableGamePlayUI();

        this.transform.FindChild("stopicon").gameObject.SetActive(false);
        this.transform.FindChild("ground 16").gameObject.SetActive(false);
        this.GetComponent<BoxCollider>().enabled = false;
        GM.StopDone();
    }

    IEnumerator StartAnimations()
    {

        yield return new WaitForSeconds(.5f);
        GM.BusDoor["Door"].speed = 1.0f;
        GM.BusDoor.Play();
        GM.dooropen.Play();
        yield return new WaitForSeconds(2f);
        PlayStudentAnimation();
    }

    IEnumerator ChangeCam()
    {
        // The brake is released after three seconds, and the UI, bus rotation and camera position
        // are restored three seconds after that. This relies on originalBusRotation and LastCamPos
        // having been saved when the stop completed.
        yield return new WaitForSeconds(3f);
        UI_Controller.isBrake(false);
        yield return new WaitForSeconds(3f);
        UI_Manager.EnableGamePlayUI();
        GM.Bus.transform.rotation = originalBusRotation;
        GM.ChangeCamTarget();
        UI_Controller.CamPos = LastCamPos;
    }

    IEnumerator BrakeBus()
    {
        yield return new WaitForSeconds(.2f);
        UI_Controller.isBrake(true);
    }
}
