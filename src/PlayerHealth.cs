using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
	public int currentHealth;				// The player's current health.
	public Slider healthSlider;				// Reference to the UI's health bar.
	public Image damageImage;				// Reference to an image to flash on the screen on being hurt.
	public Animator head;					//The animator
	public AudioClip deathClip;				// The audio clip to play when the player dies.
	public int startingHealth = 5400;		// The health the player starts with.
	public float fadeSpeed = 5f;			// The speed the damageImage will fade at.
	public Color returnColor = new Color (0.0f, 0.0f, 0.0f, 0.01f);  //the color that slight reduces the red damage color back to black

	AudioSource playerAudio;// Reference to the player's audio source.
	FirstPersonCharacter firstPersonCharacter;
	FirstPersonHeadBob firstPersonHeadBob;
	SimpleMouseRotator simpleMouseRotator;
	bool isDead;												// Whether the player is dead.
	bool damaged;												// True when the player gets damaged.

	void Awake ()
	{
		playerAudio = GetComponent <AudioSource> ();
		firstPersonCharacter = GetComponent <FirstPersonCharacter> ();
		firstPersonHeadBob = GetComponent <FirstPersonHeadBob> ();
		simpleMouseRotator = GetComponent <SimpleMouseRotator> ();
		currentHealth = startingHealth;
	}

	void Update ()
	{
		//change the color of the image to darker red with screen damage, making it fade back to black on its own
		if(damaged)
		{
			// The tint only moves on frames that took damage. At fadeSpeed 5 and 60 fps, t is
			// about 0.08, so alpha rises about 0.0008 per hit.
			damageImage.color = Color.Lerp(damageImage.color, damageImage.color + returnColor, fadeSpeed * Time.deltaTime);

		}
		// Cleared every frame, so only damage since the last Update affects the tint.
		damaged = false;
	} //end Update()

	public void Done()
	{
		//used to transition over to GameOver scene
		head.ResetTrigger("Die");
		head.SetTrigger("Done");
	} //end Done()
		
	/// <summary>
	/// Not guarded by isDead, so health keeps falling and the sound replays after death.
	/// </summary>
	public void TakeDamage (int amount)
	{
		damaged = true; // Set the damaged flag so the screen will flash.
		currentHealth -= amount; // Decrement the current health by the amount.
		healthSlider.value = currentHealth; // Set the health bar's value to the current health.
		playerAudio.Play();	// Play the hurt sound effect.
		// The isDead check makes Death run once, even though damage continues below zero.
		if(currentHealth <= 0 && !isDead)	// If the player has lost all it's health and the death flag hasn't been set yet...
		{
			Death(); // ... it should die.
		}
	} //end TakeDamage()

	void Death ()
	{
		isDead = true;
		// Position is frozen but rotation stays free.
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition;
		//play movement and idle animations out 
		head.ResetTrigger("Movement");
		head.ResetTrigger("Idle");
		//set a trigger to start the death animation
		head.SetTrigger("Die");
		//play the death sound
		playerAudio.clip = deathClip;
		playerAudio.Play();
		//disable the player's controls and functions
		firstPersonCharacter.enabled = false; 
		firstPersonHeadBob.enabled = false; 
		simpleMouseRotator.enabled = false;
	} //end Death()
} //end PlayerHealth class
