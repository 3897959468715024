using UnityEngine;

public class NoteSwitcher : MonoBehaviour
{
    public Material[] notes;            // An array of the relief materials used throughout the game to act as a note flip.
    public MeshRenderer notePlane;      // Reference to the stone mesh used to show the current note.

    void FixedUpdate()
    {
        // notes needs an entry for every mainQuest value starting at 0, or this index throws.
        notePlane.material = notes[GameControl.control.mainQuest];
    }
}
