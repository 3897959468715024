/*
 * Clicking the object toggles a flag and logs its new state. Each physics step reads the vertical
 * input axis and adds one to it while the flag is set.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class MoveButton : MonoBehaviour 
{
	bool movebuttondown;

	void FixedUpdate () 
	{
		float movey = CrossPlatformInput.GetAxis("Vertical");

	  	if(movebuttondown) 
	  	{
			movey += 1;
		}
		else 
		{
		}
	}

	void OnMouseUpAsButton () 
	{
		if (movebuttondown) 
		{
			movebuttondown = false;
			Debug.Log("movebuttondown false");
		}
		else 
			{
				movebuttondown = true;
				Debug.Log("movebuttondown true");
			}
	}
}
