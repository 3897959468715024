/*
 * Exposes one method that switches to the scene named credits.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	public void LoadCredits (){
		Application.LoadLevel ("credits");
	}
}
