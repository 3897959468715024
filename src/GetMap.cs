/*
 * Finding the map unlocks the on-screen map button once, unless difficulty is 3, which instead
 * moves all six map objects below the scene when it loads.
 */
using UnityEngine;

public class GetMap : MonoBehaviour 
{
	public CanvasGroup mapButton;
	public GameObject mBO;
	public GameObject[] maps;

	void Awake ()
	{
		mBO = GameObject.FindGameObjectWithTag("MapButton");
		mapButton = mBO.GetComponent<CanvasGroup>();
	
		// Indexes 0 to 5 are used, so maps needs at least six entries when difficulty is 3.
		if(GameControl.control.difficulty == 3)
		{
			maps[0].transform.position = new Vector3(0,-15,0);
			maps[1].transform.position = new Vector3(0,-15,0);
			maps[2].transform.position = new Vector3(0,-15,0);
			maps[3].transform.position = new Vector3(0,-15,0);
			maps[4].transform.position = new Vector3(0,-15,0);
			maps[5].transform.position = new Vector3(0,-15,0);
		}
	}

	void OnMouseUpAsButton()
    {
    	// The foundMap flag makes only the first click count.
    	if(!GameControl.control.foundMap && GameControl.control.difficulty != 3)
    	{
    		GameControl.control.foundMap = true;
    		mapButton.interactable = true;
	        mapButton.alpha = 1;
    	}
    }
}
