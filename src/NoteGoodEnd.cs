using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The ending note. Unlike Note, it ignores the busy flag and changes no quest counters.
/// </summary>
public class NoteGoodEnd : MonoBehaviour
{
    public AudioClip noteAudio;              // The audio of the note to be played with its transition.

    Animator playerHead;                  
    GameObject player;
    GameObject menuCanvas;
    CanvasGroup menu;
    GameObject storySound;
    AudioSource noteSpeaker;
    bool closeEnough; 

    void Awake()
    {
        // Get references as necessary.
        player = GameObject.FindGameObjectWithTag("Player");
        playerHead = player.GetComponentInChildren<Animator>();
        menuCanvas = GameObject.FindGameObjectWithTag("Menu");
        menu = menuCanvas.GetComponent<CanvasGroup>();
        storySound = GameObject.FindGameObjectWithTag("StoryAudio");
        noteSpeaker = storySound.GetComponent<AudioSource>();
    }

    /// <summary>
    /// Nothing stops repeated clicks while the trigger is occupied. Each click replays the audio,
    /// sends the event again and lowers the note further.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // If the player has clicked the note from a close enough distance, trigger a series of events.
        if (closeEnough)
        {
            // Disable the menu GUI.
            menu.alpha = 0f;
            menu.blocksRaycasts = false;
            menu.interactable = false;

            // Activate the good ending camera transition.
            playerHead.SetTrigger("Good End");

            // Play the correct audio for this note.
            noteSpeaker.clip = noteAudio;
            noteSpeaker.Play();

            // Track the number of players who achieve this ending for analytical data.
            string name = "Good Ending";
            Analytics.CustomEvent(name, new Dictionary<string, object>() { { "Difficulty", GameControl.control.difficulty } });

            // Lowers the note 15 units per click rather than disabling or destroying it.
            gameObject.transform.position += new Vector3(0, -15, 0);
        }
    }

    /// <summary>
    /// Only a collider tagged Player entering the trigger sets this.
    /// </summary>
    private void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player") closeEnough = true;            // If the player has entered the note's collider, the player can read the note.
    }

    void OnTriggerExit(Collider player)
    {
        if (player.tag == "Player") closeEnough = false;           // If the player has exited the note's collider, the player can no longer read the note.    
    }
}
