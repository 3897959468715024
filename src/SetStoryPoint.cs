/*
 * When clicked, advances each of GameControl's three quest counters by one, but only if this
 * object's stage for that counter is exactly the next one, and then asks StoryControl to play it.
 */
using UnityEngine;

public class SetStoryPoint : MonoBehaviour {

	public int mainStory;
	public int sideStory1;
	public int sideStory2;

	void OnMouseDown()
	{
		// Out-of-order stages change nothing; for example, stage 3 while mainQuest is 1.
		if(mainStory == GameControl.control.mainQuest + 1)
		{
			GameControl.control.mainQuest = mainStory;
			StoryControl.sControl.MainStory();
		}

		if(sideStory1 == GameControl.control.sideQuest1 + 1)
		{
			GameControl.control.sideQuest1 = sideStory1;
			StoryControl.sControl.SideQuest1();
		}

		if(sideStory2 == GameControl.control.sideQuest2 + 1)
		{
			GameControl.control.sideQuest2 = sideStory2;
			StoryControl.sControl.SideQuest2();
		}
	}
}
