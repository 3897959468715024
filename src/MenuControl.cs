using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Owns the pause menu and the fades of the on-screen controls. Menu toggles between play and
/// pause: it sets fade flags and starts a delayed coroutine, and FixedUpdate then moves the
/// CanvasGroup alphas and time scale a step at a time until each flag clears. Pausing freezes the
/// player, turns off sun damage, picks a camera fall animation from four linecasts and stops the
/// story audio. Unpausing restores all of these after a delay. FixedUpdate also clears the shared
/// busy flag when the note clip ends. Awake stores this instance in mControl so other scripts can
/// reach it.
/// </summary>
public class MenuControl : MonoBehaviour 
{
	public static MenuControl mControl;

	public bool menu;
	bool dead;
	/// <summary>
	/// Multiplied by the frame step to give the SmoothStep fraction in FixedUpdate.
	/// </summary>
	public float fadeDuration = 8.0f;
	/// <summary>
	/// Each flag keeps one fade running across physics steps, and the fade clears its own flag once
	/// it reaches its end.
	/// </summary>
	bool fadeOutMenu, fadeInMenu, fadeOutControl, fadeInControl, fadeOutMap, fadeInMap;
	bool slowDownTime, speedUpTime;

	public GameObject sunObject, player;
	TheSun theSun;

	public Animator damageImage, fade, playerCam;

	public AudioSource storyAudio;
	AudioSource noteSpeaker;

	public Animator notes;

	public CanvasGroup menuCanvas, menuButton, walkButton, mapButton, movePad, rotePad;
	public CanvasGroup menuUI;

	public FirstPersonController firstPersonController;

	public GameObject frontObj, backObj, rightObj, leftObj;
	/// <summary>
	/// Hit results of the four linecasts in Menu, used to choose the direction the camera falls.
	/// </summary>
	RaycastHit front, back, right, left;

	void Awake () {
		mControl = this;
		theSun = sunObject.GetComponent<TheSun>();

		GameObject noteSpeakerObj = GameObject.FindGameObjectWithTag("StoryAudio");
		noteSpeaker = noteSpeakerObj.GetComponent<AudioSource>();
	}

	void FixedUpdate ()
	{
		// For example, a 0.02 step gives timeFade 0.16, and SmoothStep then moves each value about
		// 6.9% of the remaining gap per call.
		float timeFade = Time.deltaTime * fadeDuration;

		if(GameControl.control.health <= 0 && !dead)
        {
        	// Fades out the whole UI once health reaches zero. The dead flag stops this after the
        	// alpha first reaches zero.
        	menuUI.alpha = Mathf.SmoothStep(menuUI.alpha, -0.1f, timeFade);

        	if(menuUI.alpha <= 0)
        	{
        		dead = true;
        	}
        }

        if(fadeOutMenu)
        {
    		// Fade-outs aim at -0.1 and fade-ins at 1.1, so each value crosses the 0 or 1 check
    		// after a finite number of steps instead of only closing in on it.
    		menuCanvas.alpha = Mathf.SmoothStep (menuCanvas.alpha, -0.1f, timeFade);

    		if(menuCanvas.alpha <= 0)
    		{
    			fadeOutMenu = false;
    		}
        }

        if(fadeInMenu) 
        {
        	menuCanvas.alpha = Mathf.SmoothStep (menuCanvas.alpha,  1.1f, timeFade);

        	if(menuCanvas.alpha >= 1)
        	{
        		fadeInMenu = false;
        	}
        }

        if(fadeOutControl)
        {
        	menuButton.alpha = Mathf.SmoothStep (menuButton.alpha, -0.1f, timeFade);
        	walkButton.alpha = Mathf.SmoothStep (walkButton.alpha, -0.1f, timeFade);
        	movePad.alpha = Mathf.SmoothStep (movePad.alpha, -0.1f, timeFade);
        	rotePad.alpha = Mathf.SmoothStep (rotePad.alpha, -0.1f, timeFade);

        	// The flag clears only when all four controls have faded out.
        	if(menuButton.alpha <= 0 && walkButton.alpha <= 0 && movePad.alpha <= 0 && rotePad.alpha <= 0)
        	{
				fadeOutControl = false;
        	}
        }

        if(fadeInControl)
        {
        	menuButton.alpha = Mathf.SmoothStep (menuButton.alpha,  1.1f, timeFade);
        	walkButton.alpha = Mathf.SmoothStep (walkButton.alpha,  1.1f, timeFade);
        	movePad.alpha = Mathf.SmoothStep (movePad.alpha,  1.1f, timeFade);
        	rotePad.alpha = Mathf.SmoothStep (rotePad.alpha,  1.1f, timeFade);

        	if(menuButton.alpha >= 1 && walkButton.alpha >= 1 && movePad.alpha >= 1 && rotePad.alpha >= 1)
        	{
				fadeInControl = false;
        	}
        }

        if(fadeOutMap)
        {
    		mapButton.alpha = Mathf.SmoothStep (mapButton.alpha, -0.1f, timeFade);

    		if(mapButton.alpha <= 0)
    		{
    			fadeOutMap = false;
    		}
        }

        if(fadeInMap) 
        {
        	mapButton.alpha = Mathf.SmoothStep (mapButton.alpha,  1.1f, timeFade);

        	if(mapButton.alpha >= 1)
        	{
        		fadeInMap = false;
        	}
        }

        if(slowDownTime)
        {
	        Time.timeScale = Mathf.SmoothStep (Time.timeScale, -0.1f, timeFade);

	        // Slowing stops at a time scale of 0.05 rather than 0, and the speed-up below snaps to
	        // exactly 1 once it passes 0.95.
	        if(Time.timeScale <= 0.05)
	        {
	        	Time.timeScale = 0.05f;
				slowDownTime = false;
	        }
        }

        if(speedUpTime)
        {
	        Time.timeScale = Mathf.SmoothStep (Time.timeScale, 1.1f, timeFade);

	        if(Time.timeScale >= 0.95)
	        {
	        	Time.timeScale = 1.0f;
				speedUpTime = false;
	        }
        }

        //Note Speaker//

        if(GameControl.control.busy)
        {
	        // Treats the clip as finished within 0.01 seconds of its length, then clears it and
	        // releases the busy flag.
	        if(noteSpeaker.time >= noteSpeaker.clip.length - 0.01f)
	        {
				noteSpeaker.clip = null;
				GameControl.control.busy = false;
	        }
    	}
	}

	/// <summary>
	/// Toggles the menu. When the menu is open, it closes at once, and controls return later
	/// through Unpausing. Otherwise the controls fade out, the player freezes and the menu opens
	/// later through Pausing.
	/// </summary>
	public void Menu()
	{
		// A Pausing or Unpausing still waiting from the last press would undo this one.
		StopAllCoroutines();
		if(menu)
		{
			playerCam.SetTrigger("Get Up");

			fade.SetTrigger("Un-Pausing");
			menu = false;
			menuCanvas.blocksRaycasts = false;
			menuCanvas.interactable = false;
			fadeOutMenu = true;
			StartCoroutine(Unpausing());
			return;
		}

		// Releases any held move button so the player does not keep walking while paused.
		firstPersonController.moveButtonDown = false;

		menuButton.interactable = false;
		walkButton.interactable = false;
		movePad.interactable = false;
		rotePad.interactable = false;
		fadeOutControl = true;

		if(GameControl.control.foundMap)
		{
			mapButton.interactable = false;
			fadeOutMap = true;
		}

		damageImage.enabled = false;
		// Zeroing the sun's damage values keeps paused time from hurting the player. Unpausing
		// puts back 1, 5 and 10.
		theSun.SightDamage = 0;
		theSun.HalfDamage = 0;
		theSun.BlindDamage = 0;

		player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;

		// Casts from one unit above the player toward each marker object, using layer mask 9.
		Physics.Linecast(player.transform.position + Vector3.up, frontObj.transform.position, out front, 9);
		Physics.Linecast(player.transform.position + Vector3.up, backObj.transform.position, out back, 9);
		Physics.Linecast(player.transform.position + Vector3.up, rightObj.transform.position, out right, 9);
		Physics.Linecast(player.transform.position + Vector3.up, leftObj.transform.position, out left, 9);

		// The first direction with no hit, checked in the order front, back, right, left, chooses
		// the camera animation. If all four are blocked, the camera crumples in place.
		if(front.collider == null)
		{
			playerCam.SetTrigger("Forwards");	
		}
		else if(back.collider == null)
		{
			playerCam.SetTrigger("Backwards");
		}
		else if(right.collider == null)
		{
			playerCam.SetTrigger("Right");
		}
		else if(left.collider == null)
		{
			playerCam.SetTrigger("Left");
		}
		else
		{
			playerCam.SetTrigger("Crumple");
		}

		fade.SetTrigger("Pausing");
		storyAudio.Pause();
		notes.speed = 0;
		menu = true;
		StartCoroutine(Pausing());
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so a lowered time scale stretches these delays.
	/// </summary>
	IEnumerator Unpausing()
	{
		// Controls, physics, sun damage and story audio come back three seconds after closing the
		// menu.
		yield return new WaitForSeconds(3.0f);

		menuButton.interactable = true;
		walkButton.interactable = true;
		movePad.interactable = true;
		rotePad.interactable = true;
		fadeInControl = true;

		if(GameControl.control.foundMap)
		{
			mapButton.interactable = true;
			fadeInMap = true;
		}

		player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;

		theSun.BlindDamage = 1;
		theSun.HalfDamage = 5;
		theSun.SightDamage = 10;
		damageImage.enabled = true;

		storyAudio.Play();
		notes.speed = 1;
	}

	IEnumerator Pausing()
	{
		// Menu input turns on only four seconds after pausing, once the fall animation and fade
		// have had time to play.
		yield return new WaitForSeconds(4.0f);

		menuCanvas.blocksRaycasts = true;
		menuCanvas.interactable = true;
		fadeInMenu = true;
	}

	public void QuitGame()
	{
		SceneManager.LoadScene("MainMenu");
	}
}
