/*
 * In kid mode only (difficulty 1), entering the trigger eases the projector's field of view toward
 * desiredFOV, and leaving it eases the field of view back toward nearly zero, one step per physics
 * tick.
 */
using UnityEngine;

public class ShineLight : MonoBehaviour {

    public Projector shineDown;
	public float duration = 8f;
	public float desiredFOV = 20f;
	private bool closeEnough = false;
	private bool shining = false;

	void OnTriggerEnter (Collider player)
	{
		if(GameControl.control.difficulty == 1 && shining == false)
		{
			shining = true;
		}
	}

	void OnTriggerExit (Collider player)
	{
		if(GameControl.control.difficulty == 1 && shining == true)
		{
			shining = false;
		}
	}

	void FixedUpdate()
	{
		if(GameControl.control.difficulty == 1)
		{
			// In FixedUpdate, deltaTime is the fixed step. At 0.02 s with duration 8, t is 0.16,
			// which SmoothStep eases to about 0.069, so each tick closes roughly 7% of the
			// remaining gap.
			float time = Time.deltaTime * duration;

			if(shining)
			{
		      	shineDown.fieldOfView = Mathf.SmoothStep(shineDown.fieldOfView, desiredFOV, time);
			}
			else
			{
				shineDown.fieldOfView = Mathf.SmoothStep(shineDown.fieldOfView, 0.01f, time);
			}
		}
	}

}
