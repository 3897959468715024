using UnityEngine;
using System.Collections.Generic;

public class Footsteps : MonoBehaviour {
	//the ground types and their step sounds
	public List<Footfalls> steps;
	public float timeBetweenSteps = 0f;

	private AudioSource stepAudio;
	private string floorTag;
	private float timer;

	void Start(){
		//set the timer to the number set to timeBetweenSteps
		stepAudio = GetComponent<AudioSource>();
		// The first step sound waits a full timeBetweenSteps.
		timer = timeBetweenSteps;
	}
		
	/// <summary>
	/// floorTag keeps its previous tag when nothing lies below.
	/// </summary>
	void Update(){
		//create a hit
		RaycastHit hit;
		//if something directly below is hit
		if (Physics.Raycast(transform.position, -Vector3.up, out hit)){
			//floorTag is set to the tag of the floor below the player
			floorTag = hit.collider.tag;
		}//end if Physics.Raycast
	} //end Update()

	/// <summary>
	/// A sound plays in the physics step where the timer crosses zero, and the reset comes one step
	/// later. With timeBetweenSteps at 0, a step plays every physics step while moving.
	/// </summary>
	void FixedUpdate(){
		//if the timer has not reached 0 or below, it continues to decrement over time
		if (timer > 0f) {
			timer -= Time.deltaTime;
			//otherwise, the time has run out, so timer resets back to timeBetweenSteps
		} else {
			timer = timeBetweenSteps;
		} //end if/else

		//for each element in the list steps...
		foreach (Footfalls step in steps) {
			//check if the floor tag of the floor and groundType set on the element match
			if (floorTag == step.groundType && timer <= 0 && GameControl.control.moving) {
				//if they do and the timer has run out, pick a random sound from the stepSounds array stored in the element, skipping the first one
				int random = UnityEngine.Random.Range (1, step.stepSounds.Length);
				//set the clip of that sound via the AudioSource component to be played
				stepAudio.clip = step.stepSounds [random];
				//play the sound
				stepAudio.Play ();
				//move the played sound to the front of the array so it is not picked again next time
				step.stepSounds [random] = step.stepSounds [0];
				// The swap puts the played clip at index 0, and Range(1, Length) excludes it. Each
				// ground type therefore needs at least two clips.
				step.stepSounds [0] = stepAudio.clip;
			} //end if
		} //end foreach(element)
	} //end FixedUpdate()
} //end Footsteps class
