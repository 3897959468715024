/*
 * Every Update repeats the same draw, cast and report sequence for the four markers, so the
 * console receives four lines per frame.
 */
using UnityEngine;

//Debugging tool that linecasts from the player toward nearby marker objects and logs what it hits.
public class rayTest : MonoBehaviour {
    public GameObject player, frontObj, backObj, rightObj, leftObj;

    /// <summary>
    /// Each Linecast assigns its out struct anew every frame, and the checks below treat a null
    /// collider as a miss.
    /// </summary>
    RaycastHit front, back, right, left;

	// Use this for initialization
	void Start ()
    {

	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Lines start one unit above the player's pivot, last 0.01 seconds and ignore depth, so
        // they show through geometry. They only trace the paths; the casts below are separate.
        Debug.DrawLine(player.transform.position + Vector3.up, frontObj.transform.position, Color.red, 0.01f, false);
        Debug.DrawLine(player.transform.position + Vector3.up, backObj.transform.position, Color.blue, 0.01f, false);
        Debug.DrawLine(player.transform.position + Vector3.up, rightObj.transform.position, Color.green, 0.01f, false);
        Debug.DrawLine(player.transform.position + Vector3.up, leftObj.transform.position, Color.yellow, 0.01f, false);

        // The fourth argument is a layer bitmask. 9 is binary 1001, so only colliders on layers 0
        // and 3 can be hit. The boolean result is discarded and only the hit struct is read.
        Physics.Linecast(player.transform.position + Vector3.up, frontObj.transform.position, out front, 9);

        Physics.Linecast(player.transform.position + Vector3.up, backObj.transform.position, out back, 9);
        Physics.Linecast(player.transform.position + Vector3.up, rightObj.transform.position, out right, 9);
        Physics.Linecast(player.transform.position + Vector3.up, leftObj.transform.position, out left, 9);

        if(front.collider != null)
        {
            print(front.collider.name);
        }
        else
        {
            Debug.Log("nothing in front");
        }

        if(back.collider != null)
        {
            print(back.collider.name);
        }
        else
        {
            Debug.Log("nothing in back");
        }

        if (right.collider != null)
        {
            print(right.collider.name);
        }
        else
        {
            Debug.Log("nothing to right");
        }

        if(left.collider != null)
        {
            // Debug.Log and MonoBehaviour.print write to the same console log.
            Debug.Log(left.collider.name);
        }
        else
        {
            Debug.Log("nothing to left");
        }
    }
}
