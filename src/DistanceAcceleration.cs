/*
 * Pushes this object's Rigidbody with configured local and world accelerations and angular
 * accelerations on each physics step while activated. FixedUpdate works out the activated flag
 * from the distance to activationObject, keepActivated and hasBeenActivated, applies the pushes,
 * then runs an optional countdown. The countdown ends activation and, with activateOnce, blocks it
 * for good. Start seeds the countdown, and Update logs it while it runs.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class DistanceAcceleration : MonoBehaviour {



	public bool isKinematic;

	public Vector3 localDistForceAccel = new Vector3(0,0,0);
	public Vector3 globalDistForceAccel = new Vector3(0,0,0);

	public Vector3 localDistTorqueAccel = new Vector3(0,0,0);
	public Vector3 globalDistTorqueAccel = new Vector3(0,0,0);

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

		// Reset each step; with no activationObject it stays 0, so any non-negative
		// activationDistance counts as in range.
		dist = 0;

		if(activationObject){
			dist = Vector3.Distance(activationObject.position,transform.position);
		}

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
		
		// Acceleration mode ignores mass; scaled by the fixed step, a y of 50 at 0.02 s adds 1
		// m/s² for that step.
		GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localDistForceAccel.x,Time.deltaTime * localDistForceAccel.y,Time.deltaTime * localDistForceAccel.z,ForceMode.Acceleration);
		GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalDistForceAccel.x,Time.deltaTime * globalDistForceAccel.y,Time.deltaTime * globalDistForceAccel.z,ForceMode.Acceleration);

		GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localDistTorqueAccel.x,Time.deltaTime * localDistTorqueAccel.y,Time.deltaTime * localDistTorqueAccel.z,ForceMode.Acceleration);
		GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalDistTorqueAccel.x,Time.deltaTime * globalDistTorqueAccel.y,Time.deltaTime * globalDistTorqueAccel.z,ForceMode.Acceleration);		

		}

		// On expiry activation drops, but in range the next step sets it again and restarts the
		// countdown unless activateOnce has latched hasBeenActivated; out of range, expiry also
		// ends the keepActivated hold.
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
