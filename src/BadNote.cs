using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// A story note that, when clicked nearby, plays narration, runs its animation trigger and sends a
/// "Bad Ending" analytics event.
/// </summary>
public class BadNote : MonoBehaviour
{
	public Animator notes;
	public AudioClip noteAudio;

	public int MainStory;

	GameObject notesScroll, storySound;
	AudioSource noteSpeaker;

	bool closeEnough;

	void Awake ()
	{
		// Throws in Awake if no object carries the "ScrollNotes" or "StoryAudio" tag.
		notesScroll = GameObject.FindGameObjectWithTag ("ScrollNotes");
		notes = notesScroll.GetComponent<Animator> ();

		storySound = GameObject.FindGameObjectWithTag ("StoryAudio");
		noteSpeaker = storySound.GetComponent<AudioSource> ();
	}

	// Destroys itself if this message was already seen
	void Start ()
	{
		// Any note at or below the current quest step is removed, so already-passed notes never
		// reappear on reload.
		if (GameControl.control.mainQuest >= MainStory) {
			Destroy (this.gameObject);
		}
	}

	void OnTriggerEnter (Collider player)
	{
		if(player.tag == "Player") closeEnough = true;
	}

	void OnTriggerExit (Collider player)
	{
		if(player.tag == "Player") closeEnough = false;
	}


	// Displays the message when the note is clicked and player is nearby
	void OnMouseUpAsButton ()
	{
		if (closeEnough) {
			Debug.Log ("Click!");
			//Move main story along to this note
			if (GameControl.control.mainQuest == MainStory - 3) {
				GameControl.control.mainQuest = MainStory;
			}
			// Narration, animation and analytics are skipped entirely while the game is busy,
			// though the quest may already have advanced above.
			if (!GameControl.control.busy) {
				noteSpeaker.clip = noteAudio;
				noteSpeaker.Play ();
				// Animator trigger name is built from the step, e.g. MainStory 20 gives
				// "Note20Bad".
				notes.SetTrigger ("Note" + MainStory + "Bad");

				string ae = "Bad Ending";
				Dictionary<string, object> ad = new Dictionary<string, object> ();

				ad.Add ("Difficulty", GameControl.control.difficulty);
				Analytics.CustomEvent (ae, ad);


				}
		}
	}

	void FixedUpdate ()
	{
		// If this note is in order, it will "appear" in the path as the current note in the story
		// This currently makes the note fall (for flair, as well as bad jokes)
		if (MainStory == GameControl.control.mainQuest) {
			// Moves 15 units down every physics step while this is the current note.
			transform.position = transform.position + new Vector3 (0, -15, 0);
		}
	}
}
