/*
 * Reports the player vehicle's collisions to GameManagerTruck. Hits on objects tagged TrafficCar
 * or DamageObject pass a damage value scaled by impact speed, and touching the object named
 * Water00 fails the level, whether by collision or by trigger.
 */
using UnityEngine;

public class TrafficCollision : MonoBehaviour {

	private bool isTextActive;
    GameManagerTruck GM;
    private float carHealth;
    private float damageConstant;
	// Use this for initialization
	void Start()
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManagerTruck>();
        damageConstant = .01f;
	}
	
	// Update is called once per frame
	void Update () 
	{
        
	}
    void OnCollisionEnter(Collision col)
    {
		print(col.gameObject.name);
        if (col.gameObject.tag == "TrafficCar" || col.gameObject.tag=="DamageObject")
        {
            print("Traffic Collision");
			if(!isTextActive)
            {
                // damageConstant is 0.01, so an impact at 15 m/s relative speed passes 0.15.
                GM.ShowTrafficText(damageConstant * col.relativeVelocity.magnitude);
                print(damageConstant * col.relativeVelocity.magnitude);
            }
        }
        else if (col.gameObject.name == "Water00")
        {
            if(GM.gameState == GameManagerTruck.GameState.InGame)
            {
                print("CALL UNITY");
                // Making the water a trigger lets the vehicle pass into it, so later contact
                // arrives through OnTriggerEnter, which also freezes time.
                col.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                GM.gameoverTextGM = "Truck Crashed";
                GM.LevelFailed();
            }
        }
    }

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Water00") 
		{
                GM.gameoverTextGM = "Truck Crashed";
                Time.timeScale = 0;
				GM.LevelFailed ();
			
		}
	}

   
}
