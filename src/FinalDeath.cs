using UnityEngine;

public class FinalDeath : MonoBehaviour {
	public Animator head;

	//A method invoked by an animation event to trigger the final "Done" transition
	public void FinalEnding(){
		// Clearing a pending Die trigger leaves Done as the only queued transition.
		head.ResetTrigger ("Die");
		head.SetTrigger ("Done");
	}
}
