/*
 * Plays one clip and, every physics step, uses the persisted health value to choose a section of
 * it. When the section changes, the beginning flag makes that step seek to the section's start.
 * After that, playback seeks back whenever it passes the section's end, so each section loops.
 */
using UnityEngine;

public class MusicLoop : MonoBehaviour {
	public static MusicLoop gamemusic;
	AudioSource audiosource;
	public AudioClip music;
	public float musicTime;
	public int section;

	bool beginning = false;
	bool start1 = false;
	bool start2 = false;
	bool start3 = false;

	void Awake(){
		audiosource = GetComponent<AudioSource> ();
		audiosource.clip = music;
		audiosource.Play ();
	}

	void FixedUpdate(){
		musicTime = audiosource.time;
		//Logic for different sections
		if (GameControl.control.health > 3600 && section != 1) {
			section = 1;
			beginning = true;
		} else if (GameControl.control.health <= 3600 && GameControl.control.health > 1800 && section != 2) {
			section = 2;
			beginning = true;
		} else if (GameControl.control.health <= 1800 && GameControl.control.health > 0 && section != 3) {
			section = 3;
			beginning = true;
		}
		//section 1
		if (section == 1 && beginning == true) {
			start1 = true;
		} else if (section == 1 && beginning == false && audiosource.time >= 156f) {
			// Section 1 plays from 0 once, then loops from 156 back to 19.5 seconds.
			audiosource.time = 19.5f;
		}
		if (start1 == true) {
			audiosource.time = 0f;
			start1 = false;
			beginning = false;
		}
		//section 2
		if (section == 2 && beginning) {
			//do this when it's the beginning of section two
			start2 = true;
		} else if (section == 2 && !beginning && audiosource.time >= 213.5f) {
			audiosource.time = 156f;
		} //end if/else chain
		if (start2) {
			audiosource.time = 156f;
			start2 = false;
			beginning = false;
		}
		//section 3
		if (section == 3 && beginning) {
			start3 = true;
		} else if (section == 3 && !beginning && audiosource.time >= 332f) {
			audiosource.time = 239f;
		} //end if/else chain
		if (start3) {
			// Section 3 enters at 214 seconds but loops from 332 back to 239.
			audiosource.time = 214f;
			start3 = false;
			beginning = false;
		}
	} //end FixedUpdate()
}
