/*
 * Pushes this object's Rigidbody on every physics step with a configured force in local or world
 * axes while forceClick is on, which it is by default. Clicking the object only applies the
 * serialized gravity and kinematic settings to the body; the push does not wait for a click.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ForceForceClick : MonoBehaviour {

	[SerializeField]
	private bool isKinematic;
	[SerializeField]
	private bool useGravity = true;
	[SerializeField]
	private bool forceClick = true;
	[SerializeField]
	private ClickForce clickConfig = new ClickForce();
	
	/// <summary>
	/// Serializable, so Unity stores it and shows it inside this component.
	/// </summary>
	[System.Serializable]
	public class ClickForce
	{
		public enum ForceType {Local, Global};
		
		public ForceType clickForceType;

		public float forceX;
		public float forceY;
		public float forceZ;
	}
	
	void OnMouseDown () {
		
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
		if(forceClick){
			switch(clickConfig.clickForceType){
			case ClickForce.ForceType.Local:
				// Scaled by the step: a forceX of 500 at 0.02 s applies 10 N.
				GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * clickConfig.forceX,Time.deltaTime * clickConfig.forceY,Time.deltaTime * clickConfig.forceZ, ForceMode.Force);
				break;
			case ClickForce.ForceType.Global:
				GetComponent<Rigidbody>().AddForce(Time.deltaTime * clickConfig.forceX,Time.deltaTime * clickConfig.forceY,Time.deltaTime * clickConfig.forceZ, ForceMode.Force);
				break;
			}
		}
	}
}
