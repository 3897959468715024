using UnityEngine;

public class Water : MonoBehaviour {
	public GameObject playerObject;
	public Transform playerTransform;
	public Animator damageImage;
	public int thisCheckpoint;
	public float clickDistance = 5f;

	NewPlayerHealth playerHealth;
	float dist = 0;

	void Awake () 
	{
		playerHealth = playerObject.GetComponent <NewPlayerHealth> ();
	}

	void OnMouseDown()
	{
		// With no playerTransform set, dist stays 0 and every click counts as in range.
		dist = 0;
		//if the player is set...
		if (playerTransform) {
			//calculate the distance from the player
			dist = Vector3.Distance (playerTransform.position, transform.position);
		}
		// Exactly clickDistance still counts as in range.
		if (dist > clickDistance) {
			Debug.Log ("Not In Range");
			//If the distance from the player is greater than the distance needed to click, then quit method, otherwise...
		} else {
			//heal player
			playerHealth.currentHealth = 5400;
			//send out the eye animation
			damageImage.ResetTrigger("Dying Again");
			// Dying Again is reset first so a queued trigger cannot override Healed.
			damageImage.SetTrigger("Healed");
			//if the difficulty is anything but Hardcore, auto-save the game
			if (GameControl.control.difficulty <= 2) {
				//Set the checkpoint to this water
				GameControl.control.checkpoint = thisCheckpoint;
				//Auto-save
				GameControl.control.Save ();
			} else {
				//Set the checkpoint to this water, ONLY FOR CHANGE VARIABLES SCRIPT
				GameControl.control.checkpoint = thisCheckpoint;
				// At difficulty 3 and above the checkpoint changes only in memory; Save is not
				// called.
				Debug.Log ("Too bad about that whole 'No Saving in Hardcore' thing.");
				//Will not save
			}
		}
	}
}
