using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// A readable note that moves the quest counters forward by one step when its numbers come next in
/// sequence.
/// </summary>
public class Note : MonoBehaviour
{
    public int MainStory;                   // Tracks the progression of the Main Quest.   
    public int SideStory1;                  // Tracks the progression of the Side Quests.
    public int SideStory2;
    public Animator notes;                  // References an animator on the notes prefab.
    public AudioClip noteAudio;             // The audio to play with the note's reading.

    GameObject notesScroll;           
    AudioSource noteSpeaker;
    GameObject storySound;              
    bool closeEnough;

    void Awake()
    {
        // Get references as necessary.
        notesScroll = GameObject.FindGameObjectWithTag("ScrollNotes");
        notes = notesScroll.GetComponent<Animator>();
        storySound = GameObject.FindGameObjectWithTag("StoryAudio");
        noteSpeaker = storySound.GetComponent<AudioSource>();
    }

    private void Start()
    {
        // Destroy a note if the Main Quest value is at or above the note's own value. (Note: allows loading of saves at a certain point in the game).
        if (GameControl.control.mainQuest >= MainStory)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player") closeEnough = true;            // If the player has entered the note's collider, the player can read the note.
    }

    void OnTriggerExit(Collider player)
    {
        if (player.tag == "Player") closeEnough = false;           // If the player has exited the note's collider, the player can no longer read the note.
    }

    void OnMouseUpAsButton()
    {
        // If the player is allowed to read a note and is not currently reading a note, trigger a series of events.
        if (closeEnough && !GameControl.control.busy)
        {
            Debug.Log("Click!");

            // If the main quest counter is one below the correct note for this script, increment it.
            if (GameControl.control.mainQuest == (MainStory - 1))
            {
                GameControl.control.mainQuest = MainStory;
            }

            // If a side quest counter is one below the correct note for this script, increment it as necessary.
            if (GameControl.control.sideQuest1 == (SideStory1 - 1))
            {
                GameControl.control.sideQuest1 = SideStory1;
            }

            if (GameControl.control.sideQuest2 == (SideStory2 - 1))
            {
                GameControl.control.sideQuest2 = SideStory2;
            }

            // Play the correct voiceover for this note.
            noteSpeaker.clip = noteAudio;
            noteSpeaker.Play();

            // Activate the note within the scroll GUI.
            notes.SetTrigger("Note" + MainStory);

            // Send an event to Unity tracking how many players view a note.
            string name = "Story Point" + MainStory;
            Analytics.CustomEvent(name, new Dictionary<string, object>() { { "Checkpoint", GameControl.control.checkpoint } });

            // Set the boolean so no other note can be viewed until it is finished.
            GameControl.control.busy = true;
        }
        else
        {
            Debug.Log("Busy");
        }
    }

    private void FixedUpdate()
    {
        // Move a note that has been read out of sight (Note: Cannot disable the object as it contains the needed scripting for the GUI transition).
        if (MainStory == GameControl.control.mainQuest)
        {
            gameObject.transform.position += new Vector3(0, -15, 0);
        }
    }
}
