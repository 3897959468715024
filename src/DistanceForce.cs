/*
 * Applies configured local and world forces and torques to this object's Rigidbody on each physics
 * step while an activation transform is close enough. FixedUpdate settles the activated flag,
 * pushes the body, then ticks an optional countdown. When the countdown expires it clears
 * activation and, with activateOnce, sets hasBeenActivated so that later in-range steps stay off.
 * Start seeds the countdown, and Update logs it while it runs.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class DistanceForce : MonoBehaviour {



	public bool isKinematic;

	public Vector3 localDistForceForce = new Vector3(0,0,0);
	public Vector3 globalDistForceForce = new Vector3(0,0,0);

	public Vector3 localDistTorqueForce = new Vector3(0,0,0);
	public Vector3 globalDistTorqueForce = new Vector3(0,0,0);

	public Transform activationObject;
	public float activationDistance;
	public bool keepActivated;

	private bool activated;
	
	public bool useTimer;
	public float secondsTillDeactivate;
	public bool activateOnce;

	private bool hasBeenActivated;
	private bool activeTimer;
	private float timer;

	float dist;

	// Use this for initialization
	void Start () {

		timer = secondsTillDeactivate;
		
	}

	void Update ()
	{
		if (timer < secondsTillDeactivate) {
			Debug.Log (timer);
		}
	}

	void FixedUpdate () {

		dist = 0;

		if(activationObject){
			dist = Vector3.Distance(activationObject.position,transform.position);
		}

		// Beyond range, activation holds only if it was already on and keepActivated is set; for
		// example, an object activated at 3 units with activationDistance 5 keeps being pushed
		// after moving out to 8.
		if(dist > activationDistance){
			if (activated && keepActivated){
				activated = true;
			} else
			{
				Debug.Log ("Too far away");
				activated = false;
			}
		} else
		{
			if (hasBeenActivated){
				activated = false;
			} else 	{
				activated = true;
			}
		}


		if(activated){

			if(useTimer){
				activeTimer = true;
			}

			if (isKinematic){
				GetComponent<Rigidbody>().isKinematic = true;		
			} else {
				GetComponent<Rigidbody>().isKinematic = false;
			}
		
		// Force mode divides by mass; a y of 100 at a 0.02 s step gives 2 N, so a 2 kg body gains
		// 1 m/s² that step.
		GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localDistForceForce.x,Time.deltaTime * localDistForceForce.y,Time.deltaTime * localDistForceForce.z,ForceMode.Force);
		GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalDistForceForce.x,Time.deltaTime * globalDistForceForce.y,Time.deltaTime * globalDistForceForce.z,ForceMode.Force);

		GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localDistTorqueForce.x,Time.deltaTime * localDistTorqueForce.y,Time.deltaTime * localDistTorqueForce.z,ForceMode.Force);
		GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalDistTorqueForce.x,Time.deltaTime * globalDistTorqueForce.y,Time.deltaTime * globalDistTorqueForce.z,ForceMode.Force);		

		}

		if(activeTimer){
			if(timer > 0){
				timer -= Time.deltaTime;
			} else {
				activeTimer = false;
				timer = secondsTillDeactivate;
				activated = false;
				
				if(activateOnce){
					hasBeenActivated = true;
				}
			}
		}
	}
}
