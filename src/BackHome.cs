using UnityEngine;

/// <summary>
/// Scene switch back to the menu, meant to be called from the end of the credits.
/// </summary>
public class BackHome : MonoBehaviour
{

	// Sets the game scene back to the menu at the end of the credits
	public void EndCredits ()
	{
		Application.LoadLevel ("MainMenu");
	}

}
