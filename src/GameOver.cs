using UnityEngine;

public class GameOver : MonoBehaviour {
	//A method invoked by an animation event to transition to the MainMenu scene
	public void GameIsOver(){
		// The MainMenu scene must be in the build's scene list.
		Application.LoadLevel ("MainMenu");
	}
}
