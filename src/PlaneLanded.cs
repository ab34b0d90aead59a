using UnityEngine;

/// <summary>
/// Forwards the landing animation event to PlaneGameManager.
/// </summary>
public class PlaneLanded : MonoBehaviour {

    PlaneGameManager PLGM;
    // Use this for initialization
    void Start ()
    {
        // Requires an object named "GameManager" with PlaneGameManager in the scene at start.
        PLGM = GameObject.Find("GameManager").GetComponent<PlaneGameManager>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlaneLandedAnimComplete()
    {
        PLGM.planeLandedanimationdone();
    }
}
