using UnityEngine;
using System.Collections;



/// <summary>
/// Streams a Resources prefab in when the player enters the trigger and destroys it on exit.
/// </summary>
public class GroupLoader : MonoBehaviour {

	[SerializeField]
	public string groupInQuestion;
	public int groupCheckpoint;
	public GameObject loadedGroup;
	public CanvasGroup loading;

	public bool active;


	//When the player enters the trigger, the level is loaded
	void OnTriggerEnter(Collider player){

		// active stops a second enter from instantiating a duplicate group.
		if (!active && groupCheckpoint <= GameControl.control.mainQuest){
			StartCoroutine (Loading());
		}
	

	}

	// Always destroys the group even if empty

	void OnTriggerExit(Collider player){
		if (active) {
			Destroy (loadedGroup);
			loadedGroup = null;
			// Frees assets left unreferenced by the destroyed group.
			Resources.UnloadUnusedAssets ();
			active = false;

		} 
	}

	IEnumerator Loading () {

		// At quest step 17 nothing loads and active stays false.
		if(GameControl.control.mainQuest != 17)
		{
			active = true;
			
			// Shows the loading overlay and yields one frame so it renders before the blocking
			// load.
			yield return loading.alpha = 1;
			
			loadedGroup = Instantiate(Resources.Load (groupInQuestion, typeof(GameObject))) as GameObject; 


			// allows for loaded assets to become visible
			loading.alpha = 0f;
		}
	}
}
