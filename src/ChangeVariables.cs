using UnityEngine;

public class ChangeVariables : MonoBehaviour {
	//this is low-level code used to check the internal functioning of code, in this case, the GameControl
	void OnGUI(){
		//label that tracks the current checkpoint and the GameControl script
		GUI.Label (new Rect (17, 10, 100, 30), "Checkpoint: " + GameControl.control.checkpoint);
		//a button to save the game manually
		if (GUI.Button (new Rect (10, 15, 100, 30), "Save")) {
			GameControl.control.Save ();
		} //end if
		//a button to load a game manually
		if (GUI.Button (new Rect (140, 15, 100, 30), "Load")) {
			GameControl.control.Load ();
		} // end if
		//a button to quit the game manually
		if (GUI.Button (new Rect (10, 70, 100, 30), "Quit")) {
			// Has no effect when running inside the editor.
			Application.Quit ();
		}
	} //end OnGUI()
} //end ChangeVariables
