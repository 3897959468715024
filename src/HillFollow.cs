/*
 * Each physics step puts this object directly above the player, height units up.
 */
using UnityEngine;

public class HillFollow : MonoBehaviour 
{
	public GameObject player;
	public float height;
	float follow;

	void FixedUpdate ()
	{
		Vector3 newPos = player.transform.position + new Vector3 (0, height, 0);
		transform.position = newPos;
	}
}
