/*
 * Copies the gravity and kinematic settings onto the required Rigidbody at start, then adds the
 * configured torque every physics step, in either local or world axes.
 */
using UnityEngine;

[RequireComponent(typeof (Rigidbody))]

public class NewForceTorqueStart : MonoBehaviour {

	public enum TorqueType {Local, Global};
	public TorqueType clickTorqueType = TorqueType.Local;
	public bool isKinematic;
	public bool useGravity = true;
	public Vector3 torquePower = new Vector3 (0f, 0f, 0f);

	void Start(){
		// Both flags are written whether true or false, so these fields override the Rigidbody's
		// own settings.
		if (useGravity) {
			GetComponent<Rigidbody> ().useGravity = true;
		}
		if (!useGravity) {
			GetComponent<Rigidbody> ().useGravity = false;
		}
		if (isKinematic) {
			GetComponent<Rigidbody> ().isKinematic = true;
		}
		if (!isKinematic) {
			GetComponent<Rigidbody> ().isKinematic = false;
		}
	}

	void FixedUpdate(){
		switch (clickTorqueType) 
		{
			//Apply local torque every physics step
			case TorqueType.Local:
			// Torque is scaled by frame time, so torquePower.y 50 at a 0.02 second step adds 1.
			GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * torquePower.x, Time.deltaTime * torquePower.y, Time.deltaTime * torquePower.z, ForceMode.Force);
				break;
			//Apply global torque every physics step
			case TorqueType.Global:				
			GetComponent<Rigidbody>().AddTorque(Time.deltaTime * torquePower.x, Time.deltaTime * torquePower.y, Time.deltaTime * torquePower.z, ForceMode.Force);
				break;
		} //end switch(clickTorque)
	} //end FixedUpdate
} //end NewForceTorqueStart class
