/*
 * Reloads the currently loaded scene when a Player-tagged 2D collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restarter : MonoBehaviour 
{
	void OnTriggerEnter2D (Collider2D other) {
		if(other.tag == "Player") {
			SceneManager.LoadScene(Application.loadedLevelName);
		}
	}
}
