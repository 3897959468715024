/*
 * Pushes this object's Rigidbody on every physics step with a configured force in local or world
 * axes while forceCollision is on, which is the default. A collision only applies the serialized
 * gravity and kinematic settings; the force runs from the first physics step, collision or not.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ForceForceCollision : MonoBehaviour {

	[SerializeField]
	private bool isKinematic;
	[SerializeField]
	private bool useGravity = true;
	[SerializeField]
	private bool forceCollision = true;
	[SerializeField]
	private CollisionForce collisionConfig = new CollisionForce();
	
	[System.Serializable]
	public class CollisionForce
	{
		public enum ForceType {Local, Global};
		
		public ForceType collisionForceType;

		public float forceX;
		public float forceY;
		public float forceZ;
	}
	
	/// <summary>
	/// Unity allows this message without a Collision parameter; it fires on each new contact and
	/// applies the same flags again.
	/// </summary>
	void OnCollisionEnter () {
		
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
		if(forceCollision){
			switch(collisionConfig.collisionForceType){
			case CollisionForce.ForceType.Local:
				// Force mode: a forceZ of 250 at a 0.02 s step gives 5 N.
				GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * collisionConfig.forceX,Time.deltaTime * collisionConfig.forceY,Time.deltaTime * collisionConfig.forceZ, ForceMode.Force);
				break;
			case CollisionForce.ForceType.Global:
				GetComponent<Rigidbody>().AddForce(Time.deltaTime * collisionConfig.forceX,Time.deltaTime * collisionConfig.forceY,Time.deltaTime * collisionConfig.forceZ, ForceMode.Force);
				break;
			}
		}
	}
}
