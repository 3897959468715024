/*
 * Clicking drops the rock door and records it in GameControl, so later loads show the door already
 * down.
 */
using UnityEngine;

public class FallDown : MonoBehaviour 
{
	public Animator rockDoor;

	void Awake ()
	{
		if(GameControl.control.doorFall)
		{
			rockDoor.SetTrigger("Is Down");
		}
	}

	void OnMouseUpAsButton()
	{
		rockDoor.SetTrigger("Fall");
		GameControl.control.doorFall = true;
	}
}
