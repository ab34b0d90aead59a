using UnityEngine;

public class RotateScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Uses the frame time, so the turn rate per second stays constant whatever the frame rate.
        transform.RotateAround(Vector3.up, .2f * Time.deltaTime);
    }
}
