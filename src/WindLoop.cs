/*
 * Empty behaviour: Start and Update both do nothing.
 */
using UnityEngine;

public class WindLoop : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
