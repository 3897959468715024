/*
 * Empty behaviour whose Update method runs each frame and does nothing.
 */
using UnityEngine;

public class PlayRecord : MonoBehaviour {

    void Update()
    {
    }
}
