/*
 * Awake stores this instance in the static sControl, so SetStoryPoint can call it without a
 * reference. MainStory reads the main quest counter after SetStoryPoint has already advanced it,
 * then chooses what to play. Only stage 1 assigns and plays a clip, main[0], through audioplayer.
 */
using UnityEngine;

public class StoryControl : MonoBehaviour {

	public AudioSource audioplayer;
	public AudioClip[] main;
	public AudioClip[] side1;
	public AudioClip[] side2;
	public static StoryControl sControl;
	public CanvasGroup storyCanvas;

	/// <summary>
	/// If more than one StoryControl wakes, the last one to run Awake is the one kept.
	/// </summary>
	void Awake()
	{
		sControl = this;
	}

	public void MainStory()
	{
		if(GameControl.control.mainQuest == 1)
		{
			// main must have at least one clip assigned, or this index throws.
			audioplayer.clip = main[0];
			audioplayer.Play();
		}

		if(GameControl.control.mainQuest == 2)
		{

		}

		if(GameControl.control.mainQuest == 3)
		{

		}

		if(GameControl.control.mainQuest == 4)
		{

		}

		if(GameControl.control.mainQuest == 5)
		{

		}

		if(GameControl.control.mainQuest == 6)
		{

		}

		if(GameControl.control.mainQuest == 7)
		{

		}

		if(GameControl.control.mainQuest == 8)
		{

		}

		if(GameControl.control.mainQuest == 9)
		{

		}

		if(GameControl.control.mainQuest == 10)
		{

		}

		if(GameControl.control.mainQuest == 11)
		{

		}

		if(GameControl.control.mainQuest == 12)
		{

		}

		if(GameControl.control.mainQuest == 13)
		{

		}

		if(GameControl.control.mainQuest == 14)
		{

		}

		if(GameControl.control.mainQuest == 15)
		{

		}

		if(GameControl.control.mainQuest == 16)
		{

		}

		if(GameControl.control.mainQuest == 17)
		{

		}

		if(GameControl.control.mainQuest == 18)
		{

		}
	}

	public void SideQuest1()
	{

	}

	public void SideQuest2()
	{

	}
	
}
