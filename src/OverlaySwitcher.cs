/*
 * Each physics step, sets the mini map's material to the overlay entry whose index equals the main
 * quest counter in GameControl.control, so the map follows story progress. Only counter values 1
 * through 14 change it; at 0 or above 14 the map keeps the material it last had.
 */
using UnityEngine;

public class OverlaySwitcher : MonoBehaviour
{
    /// <summary>
    /// Entry 0 is never assigned here, and the array needs at least 15 entries once the counter
    /// reaches 14.
    /// </summary>
    public Material[] overlay;              // An array of all the different possible overlay materials.
    public SkinnedMeshRenderer map;         // A reference to the mini map with the overlay.

    /// <summary>
    /// Runs every fixed step, so the material is reassigned even when the counter has not changed.
    /// </summary>
    void FixedUpdate()
    {
        // Changes the overlay of the map as the player progresses through the game.
        if (GameControl.control.mainQuest == 1)
        {
            // The checks are separate ifs, but at most one matches; a counter of 3 sets
            // overlay[3].
            map.material = overlay[1];
        }
        if (GameControl.control.mainQuest == 2)
        {
            map.material = overlay[2];
        }
        if (GameControl.control.mainQuest == 3)
        {
            map.material = overlay[3];
        }
        if (GameControl.control.mainQuest == 4)
        {
            map.material = overlay[4];
        }
        if (GameControl.control.mainQuest == 5)
        {
            map.material = overlay[5];
        }
        if (GameControl.control.mainQuest == 6)
        {
            map.material = overlay[6];
        }
        if (GameControl.control.mainQuest == 7)
        {
            map.material = overlay[7];
        }
        if (GameControl.control.mainQuest == 8)
        {
            map.material = overlay[8];
        }
        if (GameControl.control.mainQuest == 9)
        {
            map.material = overlay[9];
        }
        if (GameControl.control.mainQuest == 10)
        {
            map.material = overlay[10];
        }
        if (GameControl.control.mainQuest == 11)
        {
            map.material = overlay[11];
        }
        if (GameControl.control.mainQuest == 12)
        {
            map.material = overlay[12];
        }
        if (GameControl.control.mainQuest == 13)
        {
            map.material = overlay[13];
        }
        if (GameControl.control.mainQuest == 14)
        {
            map.material = overlay[14];
        }
    }
}
