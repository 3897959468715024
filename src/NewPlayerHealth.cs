using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

/// <summary>
/// Owns the player's health and plays a single camera death reaction. The health value is copied
/// into GameControl on every physics step.
/// </summary>
public class NewPlayerHealth : MonoBehaviour
{
    public int startingHealth = 5400;                   // Start everyone with full health.
    public static NewPlayerHealth playhealth;
    public int currentHealth;                           // Variable to track the player's current health.
    public Slider healthSlider;                         // The green bar graphic used for showing health.
    public Animator playerCam;                          // The animator on the player camera.
    public GameObject frontObj;                         // Used to activate the correct player camera death reaction.                         
    public GameObject backObj;                                
    public GameObject rightObj;                               
    public GameObject leftObj;

    FirstPersonController firstPersonController;        // Scipt for controlling the player's movement and jumping.
    RaycastHit front;                                   // Raycast results for player death detection.
    RaycastHit back;                                    
    RaycastHit right;                                   
    RaycastHit left;
    bool isDead;                                        // Whether the player has already died.

    void Awake()
    {
        // Get a reference to the player movement scipt and set the current health to its initial value.
        firstPersonController = GetComponent<FirstPersonController>();
        currentHealth = startingHealth;
    }

    /// <summary>
    /// Because this runs every physics step, code that sets currentHealth directly, such as the
    /// oasis, reaches GameControl within one step.
    /// </summary>
    void FixedUpdate()
    {
        // Update GameControl's health with the player's current health.
        GameControl.control.health = currentHealth;
    }
    
    public void Done()
    {
        // Set the first animation of the death sequence.
        playerCam.SetTrigger("Done");
    }

    public void TakeDamage(int amount)
    {
        currentHealth -= amount;                        // Reduce the player's current health by the amount of damage sustained.
        healthSlider.value = currentHealth;             // Set the slider to the player's current health.

        // The isDead flag makes the analytics event and Death run only once. Later damage still
        // lowers health below zero and moves the slider.
        if (currentHealth <= 0 && !isDead)              // If the player has zero or less health and is not already dead...
        {
            // The event name carries the quest number, so a death during main quest 2 is sent as
            // "Death2".
            string name = "Death" + GameControl.control.mainQuest; // Create a new event counting deaths for each Main Quest.
            Analytics.CustomEvent(name, new Dictionary<string, object>() { { "Difficulty", GameControl.control.difficulty } });
            Death();                                    // ... it should die.
        }
    }

    void Death()
    {
        // Lock the position of the player's rigidbody.
        isDead = true;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

        // Disable movement and jumping.
        firstPersonController.enabled = false;

        // Activate a different animation on the player camera depending on which directions are unobstructed.
        Physics.Linecast(transform.position + Vector3.up, frontObj.transform.position, out front, 9);
        Physics.Linecast(transform.position + Vector3.up, backObj.transform.position, out back, 9);
        Physics.Linecast(transform.position + Vector3.up, rightObj.transform.position, out right, 9);
        Physics.Linecast(transform.position + Vector3.up, leftObj.transform.position, out left, 9);

        // Directions are tried in the order front, back, right, left. The first clear one wins,
        // and Crumple plays only when all four are blocked.
        if (front.collider == null)
        {
            playerCam.SetTrigger("Forwards");
        }
        else if (back.collider == null)
        {
            playerCam.SetTrigger("Backwards");
        }
        else if (right.collider == null)
        {
            playerCam.SetTrigger("Right");
        }
        else if (left.collider == null)
        {
            playerCam.SetTrigger("Left");
        }
        else
        {
            playerCam.SetTrigger("Crumple");
        }
    }
}
