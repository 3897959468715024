/*
 * Pushes this object's Rigidbody on every physics step with a configured force in local or world
 * axes while forceTrigger is on, which is the default. Entering a trigger only applies the
 * serialized gravity and kinematic settings; the trigger does not gate the force.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ForceForceTrigger : MonoBehaviour {

	[SerializeField]
	private bool isKinematic;
	[SerializeField]
	private bool useGravity = true;
	[SerializeField]
	private bool forceTrigger = true;
	[SerializeField]
	private TriggerForce triggerConfig = new TriggerForce();
	
	[System.Serializable]
	public class TriggerForce
	{
		public enum ForceType {Local, Global};
		
		public ForceType triggerForceType;

		public float forceX;
		public float forceY;
		public float forceZ;
	}
	
	/// <summary>
	/// Parameterless form of the trigger message; it runs again for every collider that enters.
	/// </summary>
	void OnTriggerEnter () {
		
		if(useGravity){
			GetComponent<Rigidbody>().useGravity = true;
		}
		if(!useGravity){
			GetComponent<Rigidbody>().useGravity = false;
		}
		
		if(isKinematic){
			GetComponent<Rigidbody>().isKinematic = true;		
		}
		if(!isKinematic){
			GetComponent<Rigidbody>().isKinematic = false;	
		}
	}

	void FixedUpdate(){
		if(forceTrigger){
			switch(triggerConfig.triggerForceType){
			case TriggerForce.ForceType.Local:
				// Scaled by the step: a forceX of 300 at 0.02 s applies 6 N.
				GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * triggerConfig.forceX,Time.deltaTime * triggerConfig.forceY,Time.deltaTime * triggerConfig.forceZ, ForceMode.Force);
				break;
			case TriggerForce.ForceType.Global:
				GetComponent<Rigidbody>().AddForce(Time.deltaTime * triggerConfig.forceX,Time.deltaTime * triggerConfig.forceY,Time.deltaTime * triggerConfig.forceZ, ForceMode.Force);
				break;
			}
		}
	}
}
