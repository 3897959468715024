/*
 * Kicks this object's Rigidbody with configured local and world impulses and angular impulses
 * while an activation transform is within range. FixedUpdate decides activation from distance and
 * hasBeenActivated, calls ImpulseDistance to apply the kicks, then ticks an optional countdown.
 * With activateOnce, the countdown's expiry ends further activations. Awake seeds the countdown,
 * and Update logs it while it runs.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class DistanceImpulse : MonoBehaviour {



	public bool isKinematic;

	public Vector3 localDistForceImpulse = new Vector3(0,0,0);
	public Vector3 globalDistForceImpulse = new Vector3(0,0,0);

	public Vector3 localDistTorqueImpulse = new Vector3(0,0,0);
	public Vector3 globalDistTorqueImpulse = new Vector3(0,0,0);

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
	/// Runs on every in-range step that isn't blocked, so impulses repeat each physics step; only
	/// activateOnce without useTimer turns this into a single kick, by latching hasBeenActivated at
	/// once.
	/// </summary>
	void ImpulseDistance(){
		if(activated){

			if(useTimer){
				activeTimer = true;
			}

			if (isKinematic){
				GetComponent<Rigidbody>().isKinematic = true;		
			} else {
				GetComponent<Rigidbody>().isKinematic = false;
			}
		
		// Impulse mode depends on mass and is scaled here by the step: a y of 500 at 0.02 s adds
		// 10 N·s, lifting a 5 kg body by 2 m/s.
		GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localDistForceImpulse.x,Time.deltaTime * localDistForceImpulse.y,Time.deltaTime * localDistForceImpulse.z,ForceMode.Impulse);
		GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalDistForceImpulse.x,Time.deltaTime * globalDistForceImpulse.y,Time.deltaTime * globalDistForceImpulse.z,ForceMode.Impulse);

		GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localDistTorqueImpulse.x,Time.deltaTime * localDistTorqueImpulse.y,Time.deltaTime * localDistTorqueImpulse.z,ForceMode.Impulse);
		GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalDistTorqueImpulse.x,Time.deltaTime * globalDistTorqueImpulse.y,Time.deltaTime * globalDistTorqueImpulse.z,ForceMode.Impulse);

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
			ImpulseDistance();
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
