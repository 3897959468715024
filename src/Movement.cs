/*
 * Drives the player from the horizontal and vertical axes by setting the Rigidbody's velocity
 * directly. It switches the head animation and collider friction between moving and idle, and adds
 * extra gravity.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
	public float trudgeSpeed = 3f;
	public float strafeSpeed = 2f;

	public float gravityMultiplier = 1;
	public float groundStick = 5f;
	public PhysicMaterial zeroFriction;
	public PhysicMaterial highFriction;

	public Animator head;

	private Vector2 input;

	void Awake ()
	{
		
	}

	void OnDisable ()
	{

	}

	void Update ()
	{
		if(Input.GetMouseButtonUp (0)) 
		{
		}
	}

	void FixedUpdate () 
	{
		float speed = trudgeSpeed;

		float horz = Input.GetAxis("Horizontal");
		float vert = Input.GetAxis("Vertical");

		input = new Vector2(horz, vert);

		// normalize input if it exceeds 1 in combined length:
		if(input.sqrMagnitude > 1) input.Normalize();

		// For example, full diagonal input (1, 1) normalizes to about (0.707, 0.707), giving 2.12
		// forward at trudgeSpeed 3 and 1.41 sideways at strafeSpeed 2.
		Vector3 desiredMove = transform.forward * input.y * speed + transform.right * input.x * strafeSpeed;
	    float velocityY = GetComponent<Rigidbody>().velocity.y;
	    // Keeps the current vertical velocity so that falling and gravity are not overwritten.
	    GetComponent<Rigidbody>().velocity = desiredMove + Vector3.up * velocityY;

	    if(desiredMove.magnitude > 0) 
	    {
	    	head.SetTrigger("Movement");
	    	head.ResetTrigger("Idle");
	    	// Zero friction while moving, and high friction when idle so the body does not slide
	    	// on slopes.
	    	GetComponent<Collider>().material = zeroFriction;
		}
	    else 
	    {
	    	head.SetTrigger("Idle");
	    	head.ResetTrigger("Movement");
	    	GetComponent<Collider>().material = highFriction;
		}

		// Gravity is already applied once, so this adds only the extra part. A multiplier of 1
		// adds nothing, and 2 doubles gravity.
		GetComponent<Rigidbody>().AddForce(Physics.gravity * (gravityMultiplier - 1));
	}
}
