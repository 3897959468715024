/*
 * Every frame, turns this object so it faces back along the main camera's view and uses the
 * camera's up direction.
 */
using UnityEngine;

public class HeatHazePlane : MonoBehaviour 
{
	void Start () 
	{
	
	}

	void Update () 
	{
        Camera camera = Camera.main;
        transform.LookAt (transform.position + camera.transform.rotation * Vector3.back, camera.transform.rotation * Vector3.up);
	}	
}
