/*
 * Releasing a click on this collider calls MenuControl's Menu method.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {

	void OnMouseUpAsButton(){
		MenuControl.mControl.Menu ();
	}
}
