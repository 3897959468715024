/*
 * Changes this object's Rigidbody velocity and angular velocity by configured local and world
 * amounts while an activation transform is within range. FixedUpdate settles activation from
 * distance and hasBeenActivated, calls VCDistance to apply the changes, then ticks an optional
 * countdown. Awake seeds that countdown, and Update logs it while it runs.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class DistanceVelocityChange : MonoBehaviour {



	public bool isKinematic;

	public Vector3 localDistForceVC = new Vector3(0,0,0);
	public Vector3 globalDistForceVC = new Vector3(0,0,0);

	public Vector3 localDistTorqueVC = new Vector3(0,0,0);
	public Vector3 globalDistTorqueVC = new Vector3(0,0,0);

	public Transform activationObject;
	public float activationDistance;

	private bool activated;
	
	public bool useTimer;
	public float secondsTillDeactivate;
	public bool activateOnce;

	private bool hasBeenActivated;
	private bool activeTimer;
	private float timer;

	float dist;

	// Use this for initialization
	void Awake () {

		timer = secondsTillDeactivate;
		
	}

	/// <summary>
	/// Called on each unblocked in-range step, so the changes add up over every physics step.
	/// activateOnce without useTimer limits this to one step by setting hasBeenActivated at once;
	/// with useTimer, the latch waits until the countdown expires.
	/// </summary>
	void VCDistance(){
		if(activated){

			if(useTimer){
				activeTimer = true;
			}

			if (isKinematic){
				GetComponent<Rigidbody>().isKinematic = true;		
			} else {
				GetComponent<Rigidbody>().isKinematic = false;
			}
		
		// VelocityChange ignores mass; a y of 100 at a 0.02 s step adds 2 m/s whatever the body
		// weighs.
		GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localDistForceVC.x,Time.deltaTime * localDistForceVC.y,Time.deltaTime * localDistForceVC.z,ForceMode.VelocityChange);
		GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalDistForceVC.x,Time.deltaTime * globalDistForceVC.y,Time.deltaTime * globalDistForceVC.z,ForceMode.VelocityChange);

		GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localDistTorqueVC.x,Time.deltaTime * localDistTorqueVC.y,Time.deltaTime * localDistTorqueVC.z,ForceMode.VelocityChange);
		GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalDistTorqueVC.x,Time.deltaTime * globalDistTorqueVC.y,Time.deltaTime * globalDistTorqueVC.z,ForceMode.VelocityChange);

		if(activateOnce && !useTimer){
			activated = false;
			hasBeenActivated = true;
		}

		}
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

		if(dist > activationDistance){
			Debug.Log ("Too far away");
			activated = false;
		} 
		else if (hasBeenActivated){
			
			Debug.Log("No More Activations");
			
		}
		else
		{
			activated = true;
			VCDistance();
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
