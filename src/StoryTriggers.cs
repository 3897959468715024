/*
 * Holds story progress flags and, when clicked, logs the whole minutes since the scene loaded.
 */
using UnityEngine;

public class StoryTriggers : MonoBehaviour {
	public bool[] mainStoryPart01 = new bool[6] {true, false, false, false, false, false};
	public bool[] mainStoryPart02 = new bool[6];
	public bool[] mainStoryPart03 = new bool[6];
	public bool[] sideStory01 = new bool [5];
	public bool[] sideStory02 = new bool [5];

	void OnMouseDown(){

		Debug.Log ("Minutes Survived");
		// The cast happens before dividing, so 150.7 seconds logs 2.
		Debug.Log ((int) Time.timeSinceLevelLoad /60);
	}
}
