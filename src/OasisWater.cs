using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class OasisWater : MonoBehaviour
{
    public int thisCheckpoint;                  // Saves the specific oasis the player has drunk from for proper loading.

    GameObject playerObject;
    GameObject damageImgObj;
    Animator damageImage;
    bool canDrink;                              // Boolean to determine if the player is close enough to the oasis to drink from it.
    NewPlayerHealth playerHealth;

    void Awake()
    {
        // Get references as necessary.
        damageImgObj = GameObject.FindGameObjectWithTag("DamageImg");
        damageImage = damageImgObj.GetComponent<Animator>();
        playerObject = GameObject.FindGameObjectWithTag("Player");
        playerHealth = playerObject.GetComponent<NewPlayerHealth>();
    }

    void OnTriggerEnter(Collider player)
    {
        // If the player is close, allow the player to drink from the oasis.
        if (player.tag == "Player") canDrink = true;
    }

    void OnTriggerExit(Collider player)
    {
        // If the player is not close, do not allow the player to drink from the oasis.
        if (player.tag == "Player") canDrink = false;
    }

    void OnMouseUpAsButton()
    {
        // If the player is close and clicks on the oasis, trigger a series of events.
        if (canDrink)
        {
            // Set directly rather than through TakeDamage. NewPlayerHealth passes the value to
            // GameControl on its next physics step.
            playerHealth.currentHealth = 5400;              // Health is restored to full. 
            // Clearing this first keeps a queued "Dying Again" from firing after the heal starts.
            damageImage.ResetTrigger("Dying Again");        // Clear any pending damage image trigger.
            damageImage.SetTrigger("Healed");               // Start the damage image's healing sequence. 

            // If the player is not playing hardcore mode, save his or her progress at this oasis.
            if (GameControl.control.difficulty <= 2)
            {
                GameControl.control.checkpoint = thisCheckpoint;
                GameControl.control.Save();
            }
            else
            {
                GameControl.control.checkpoint = thisCheckpoint;
                Debug.Log("Too bad about that whole 'No Saving in Hardcore' thing.");
            }
        }
    }
}
