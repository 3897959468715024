/*
 * Sets this object's Rigidbody gravity and kinematic flags once at Start, then pushes it on every
 * physics step with a configured force in local or world axes while forceStart is on.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ForceForceStart : MonoBehaviour {

	[SerializeField]
	private bool isKinematic;
	[SerializeField]
	private bool useGravity = true;
	[SerializeField]
	private bool forceStart = true;
	[SerializeField]
	private StartForce startConfig = new StartForce();
	
	/// <summary>
	/// Serializable, so its axis choice and components are saved and edited inside this component.
	/// </summary>
	[System.Serializable]
	public class StartForce
	{
		public enum ForceType {Local, Global};
		
		public ForceType startForceType;

		public float forceX;
		public float forceY;
		public float forceZ;
	}
	
	void Start () {
		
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
		if(forceStart){
			switch(startConfig.startForceType){
			case StartForce.ForceType.Local:
				// Each step the force is scaled by the fixed step; a forceY of 1000 at 0.02 s
				// applies 20 N.
				GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * startConfig.forceX,Time.deltaTime * startConfig.forceY,Time.deltaTime * startConfig.forceZ, ForceMode.Force);
				break;
			case StartForce.ForceType.Global:
				GetComponent<Rigidbody>().AddForce(Time.deltaTime * startConfig.forceX,Time.deltaTime * startConfig.forceY,Time.deltaTime * startConfig.forceZ, ForceMode.Force);
				break;
			}
	}
	}
}
