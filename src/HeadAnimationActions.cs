/*
 * Plays the fall and explosion sounds through one AudioSource, spawns an explosion, starts the
 * screen blackout and loads the ending scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeadAnimationActions : MonoBehaviour 
{
	public AudioClip fallSound;
	public AudioClip explosion;

	AudioSource fallSpeaker;

	Animator fadeImg;

	void Awake ()
	{
		GameObject fadeImgObj = GameObject.FindGameObjectWithTag("Fade");
		fadeImg = fadeImgObj.GetComponent<Animator>();

		fallSpeaker = GetComponent<AudioSource>();
		fallSpeaker.clip = fallSound;
	}

	/// <summary>
	/// Both sounds share the source's single clip, so this must run before Explosion; otherwise
	/// Explosion replays the fall sound.
	/// </summary>
	public void ReadyExplosion()
    {
        fallSpeaker.clip = explosion;
    }

    public void Explosion()
    {
        fallSpeaker.Play();
        Object.Instantiate(Resources.Load("Explosion", typeof(GameObject)));
    }

    public void BlackOut()
    {
    	fadeImg.SetTrigger("BlackOut");
    }

    public void TheEnd ()
    {
    	SceneManager.LoadScene ("GoodEnd");
    }

	public void FallSound()
    {
        fallSpeaker.Play();
    }
}
