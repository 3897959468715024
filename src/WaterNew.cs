/*
 * Awake finds the damage image and the player by tag and caches the player's health component. A
 * Player-tagged collider toggles canDrink as it enters and leaves the trigger. Clicking while
 * inside refills health to 5400, plays the pump animation, and records this checkpoint on
 * GameControl, saving it to disk only at difficulty 1 or 2.
 */
using UnityEngine;

public class WaterNew : MonoBehaviour {

	public Animator waterPump;
	private GameObject playerObject;
	private Animator damageImage;
	private bool canDrink = false;
	private NewPlayerHealth playerHealth;
	public int thisCheckpoint;

	void Awake()
	{
		//Find everything
		GameObject damageImage_obj = GameObject.FindGameObjectWithTag("DamageImg");
		// Both tagged objects must exist when this wakes, or these lookups fail.
		damageImage = damageImage_obj.GetComponent <Animator>();
		playerObject = GameObject.FindGameObjectWithTag("Player");
		playerHealth = playerObject.GetComponent <NewPlayerHealth>();
	}

	void OnTriggerEnter (Collider player)
	{
		if(player.tag == "Player") canDrink = true;	
	}

	void OnTriggerExit (Collider player)
	{
		if(player.tag == "Player") canDrink = false;
	}

	void OnMouseUpAsButton()
	{
		if(canDrink == true)
		{
			//Reset
			if(GameControl.control.health > 1800)
			{
				damageImage.SetTrigger("TopOff");
				playerHealth.currentHealth = 5400;
				waterPump.SetTrigger("Drink");
			}
			else
			{
				playerHealth.currentHealth = 5400;
				waterPump.SetTrigger("Drink");
			}
			
			if(GameControl.control.difficulty <= 2)
			{
				//Save to records
				GameControl.control.checkpoint = thisCheckpoint;
				GameControl.control.Save();
			}
			else
			{
				// Hardcore still sets the checkpoint in memory but never writes it to disk.
				GameControl.control.checkpoint = thisCheckpoint;
				Debug.Log("Too bad about that whole 'No Saving in Hardcore' thing.");
			}
			
		}
	}
}
