using UnityEngine;

//Keeps this game object at a fixed offset from the player object.
public class followPlayer : MonoBehaviour {
    public GameObject player;
    public Vector3 followPosition;

    private Vector3 follow;

	void FixedUpdate () {
        // The offset is added in world space, so it does not turn with the player and there is no
        // smoothing.
        Vector3 followPos = player.transform.position + followPosition;
        transform.position = followPos;

    }
}
