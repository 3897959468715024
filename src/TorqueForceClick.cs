/*
 * Twists this object's Rigidbody on every physics step with a configured torque in local or world
 * axes while torqueClick is on, which is its default. Clicking only applies the serialized gravity
 * and kinematic settings; the torque runs whether or not the object was clicked.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class TorqueForceClick : MonoBehaviour {

	[SerializeField]
	private bool isKinematic;
	[SerializeField]
	private bool useGravity = true;
	[SerializeField]
	private bool torqueClick = true;
	[SerializeField]
	private ClickTorque clickConfig = new ClickTorque();
	
	[System.Serializable]
	public class ClickTorque
	{
		public enum TorqueType {Local, Global};
		
		public TorqueType clickTorqueType;

		public float torqueX;
		public float torqueY;
		public float torqueZ;
	}
	
	/// <summary>
	/// Needs a collider on this object to receive mouse clicks.
	/// </summary>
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
		if(torqueClick){
			switch(clickConfig.clickTorqueType){
			case ClickTorque.TorqueType.Local:
				// Force mode scales by inertia; a torqueY of 100 at 0.02 s applies 2 N·m.
				GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * clickConfig.torqueX,Time.deltaTime * clickConfig.torqueY,Time.deltaTime * clickConfig.torqueZ, ForceMode.Force);
				break;
			case ClickTorque.TorqueType.Global:
				GetComponent<Rigidbody>().AddTorque(Time.deltaTime * clickConfig.torqueX,Time.deltaTime * clickConfig.torqueY,Time.deltaTime * clickConfig.torqueZ, ForceMode.Force);
				break;
			}
		}
	}
}
