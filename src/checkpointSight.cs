/*
 * Raises a growing prefix of a fixed list of objects to match the shared mainQuest counter. Start
 * first parks slots 1 to 15 at the world point (0, -15, 0) and leaves slot 0 where it was placed.
 * After that, every FixedUpdate reads GameControl.control.mainQuest and, for a value n from 0 to
 * 15, moves slots 0 through n to the world origin. After Start, nothing here lowers an object
 * again, so raising is one-way for the life of this component. Values outside 0 to 15 leave every
 * object unchanged.
 */
using UnityEngine;

/// <summary>
/// GameControl.control must exist with a readable mainQuest whenever physics steps run, because
/// FixedUpdate dereferences it on every call.
/// </summary>
public class checkpointSight : MonoBehaviour {

	/// <summary>
	/// Slots 0 to 15 are addressed by fixed index. The assigned array must therefore hold at least
	/// 16 non-null entries, or any statement that reaches a missing one throws. Entries beyond
	/// index 15 are never touched.
	/// </summary>
	public GameObject[] Group = new GameObject[16];
	// Use this for initialization
	void Start ()
	{
		// Slot 0 is skipped here, so it stays at its placed position until the first FixedUpdate
		// moves it to the origin. Every other slot is put at the same world point, (0, -15, 0),
		// which overwrites its scene position.
		Group [1].transform.position = new Vector3 (0, -15, 0);
		Group [2].transform.position = new Vector3 (0, -15, 0);
		Group [3].transform.position = new Vector3 (0, -15, 0);
		Group [4].transform.position = new Vector3 (0, -15, 0);
		Group [5].transform.position = new Vector3 (0, -15, 0);
		Group [6].transform.position = new Vector3 (0, -15, 0);
		Group [7].transform.position = new Vector3 (0, -15, 0);
		Group [8].transform.position = new Vector3 (0, -15, 0);
		Group [9].transform.position = new Vector3 (0, -15, 0);
		Group [10].transform.position = new Vector3 (0, -15, 0);
		Group [11].transform.position = new Vector3 (0, -15, 0);
		Group [12].transform.position = new Vector3(0, -15, 0);
		Group [13].transform.position = new Vector3 (0, -15, 0);
		Group [14].transform.position = new Vector3 (0, -15, 0);
		// Start runs once before the first FixedUpdate, so all parked slots are already below
		// before any quest check raises them.
		Group [15].transform.position = new Vector3 (0, -15, 0);


    }
	
	/// <summary>
	/// Runs on each physics step and rewrites the positions even when mainQuest has not changed.
	/// The writes set the same values each time, so repeated calls keep the same layout.
	/// </summary>
	void FixedUpdate ()
	{
		// Branch n moves slots 0 through n, that is n plus one objects, to the world origin. For
		// example, mainQuest 3 raises slots 0, 1, 2 and 3, while slots 4 to 15 remain at y -15.
		// Negative values and values above 15 match no branch and change nothing.
		if (GameControl.control.mainQuest == 0) 
		{
			// Slot 0 is raised for every value from 0 to 15, so it is the one object present from
			// quest 0 onward.
			Group [0].transform.position = new Vector3 (0, 0, 0);
		} 
		else if(GameControl.control.mainQuest == 1)
		{
			// Branches only ever set the origin. If mainQuest drops, for instance from 5 to 2,
			// slots 3 to 5 stay raised because nothing here sends them back to (0, -15, 0).
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 2)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 3)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 4)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 5)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);

		}
		else if(GameControl.control.mainQuest == 6)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 7)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 8)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			// Moving from branch 7 to branch 8 changes only slot 8. Slots 0 to 7 are already at
			// the origin and are rewritten to the same point.
			Group [8].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 9)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			Group [8].transform.position = new Vector3 (0, 0, 0);
			Group [9].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 10)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			Group [8].transform.position = new Vector3 (0, 0, 0);
			Group [9].transform.position = new Vector3 (0, 0, 0);
			// Each branch repeats the whole prefix rather than only its newest slot. A jump
			// straight from 0 to 10 therefore still raises slots 0 to 10 in a single step.
			Group [10].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 11)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			Group [8].transform.position = new Vector3 (0, 0, 0);
			Group [9].transform.position = new Vector3 (0, 0, 0);
			Group [10].transform.position = new Vector3 (0, 0, 0);
			Group [11].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 12)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			Group [8].transform.position = new Vector3 (0, 0, 0);
			Group [9].transform.position = new Vector3 (0, 0, 0);
			Group [10].transform.position = new Vector3 (0, 0, 0);
			Group [11].transform.position = new Vector3 (0, 0, 0);
			// Every raised object sits at the same world point, whatever its placed position,
			// because both this method and Start assign absolute world coordinates.
			Group [12].transform.position = new Vector3(0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 13)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			Group [8].transform.position = new Vector3 (0, 0, 0);
			Group [9].transform.position = new Vector3 (0, 0, 0);
			Group [10].transform.position = new Vector3 (0, 0, 0);
			Group [11].transform.position = new Vector3 (0, 0, 0);
			Group [12].transform.position = new Vector3 (0, 0, 0);
			Group [13].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 14)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			Group [8].transform.position = new Vector3 (0, 0, 0);
			Group [9].transform.position = new Vector3 (0, 0, 0);
			Group [10].transform.position = new Vector3 (0, 0, 0);
			Group [11].transform.position = new Vector3 (0, 0, 0);
			Group [12].transform.position = new Vector3 (0, 0, 0);
			Group [13].transform.position = new Vector3 (0, 0, 0);
			// At mainQuest 14, only slot 15 remains at y -15.
			Group [14].transform.position = new Vector3 (0, 0, 0);
		}
		else if(GameControl.control.mainQuest == 15)
		{
			Group [0].transform.position = new Vector3 (0, 0, 0);
			Group [1].transform.position = new Vector3 (0, 0, 0);
			Group [2].transform.position = new Vector3 (0, 0, 0);
			Group [3].transform.position = new Vector3 (0, 0, 0);
			Group [4].transform.position = new Vector3 (0, 0, 0);
			Group [5].transform.position = new Vector3 (0, 0, 0);
			Group [6].transform.position = new Vector3 (0, 0, 0);
			Group [7].transform.position = new Vector3 (0, 0, 0);
			Group [8].transform.position = new Vector3 (0, 0, 0);
			Group [9].transform.position = new Vector3 (0, 0, 0);
			Group [10].transform.position = new Vector3 (0, 0, 0);
			Group [11].transform.position = new Vector3 (0, 0, 0);
			Group [12].transform.position = new Vector3 (0, 0, 0);
			Group [13].transform.position = new Vector3 (0, 0, 0);
            // Value 15 is the last handled case and raises all 16 slots. Higher values fall
            // through every branch and leave positions as the previous step set them.
            Group [14].transform.position = new Vector3(0, 0, 0);
            Group [15].transform.position = new Vector3(0, 0, 0);
        }

		


    }
}
