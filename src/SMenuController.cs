/*
 * Drives the main menu by switching three CanvasGroups between shown-and-clickable and hidden
 * states. Each exit path (continue, new game, quit, website) goes through a coroutine that fires
 * the Whiteout fade and waits before acting. On wake it writes a save file if none exists at the
 * persistent data path, then shows only the main menu. The difficulty buttons reset progress on
 * the shared GameControl singleton, save it, and then load the scene named by levelSelect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class SMenuController : MonoBehaviour
{

    public CanvasGroup MainMenu;
	public CanvasGroup NewGameDifficulty;
	public CanvasGroup Controls;
    public Animator Whiteout;
    public CanvasGroup Loading;

    public string levelSelect;

    void Awake()
    {
        // When no save file exists yet, one is written from GameControl's current values.
        if (!File.Exists(Application.persistentDataPath + "/aquam.situla"))
        {
            GameControl.control.Save();
        }
        MainMenu.alpha = 1f;
        MainMenu.interactable = true;
        MainMenu.blocksRaycasts = true;
        Controls.alpha = 0f;
        Controls.interactable = false;
        Controls.blocksRaycasts = false;
        NewGameDifficulty.alpha = 0f;
        NewGameDifficulty.interactable = false;
        NewGameDifficulty.blocksRaycasts = false;
    }

    public void Continue()
    {
        StartCoroutine(LoadOut());
    }

	public void NewGame()
	{
		// At one-third alpha the main menu stays faintly visible behind the difficulty panel, but
		// it can no longer be clicked.
		MainMenu.alpha = 0.33f;
		MainMenu.interactable = false;
		MainMenu.blocksRaycasts = false;
		NewGameDifficulty.alpha = 1f;
		NewGameDifficulty.interactable = true;
		NewGameDifficulty.blocksRaycasts = true;
	}

	/// <summary>
	/// Each difficulty button stores its level (1, 2 or 3). It clears the checkpoint, the quest
	/// counters and the map flag, then saves before the fade, so the new run starts with zero
	/// progress.
	/// </summary>
	public void KidMode()
	{
		GameControl.control.difficulty = 1;
		GameControl.control.checkpoint = 0;
        GameControl.control.mainQuest = 0;
        GameControl.control.sideQuest1 = 0;
        GameControl.control.sideQuest2 = 0;
        GameControl.control.foundMap = false;
		GameControl.control.Save();
		StartCoroutine(LoadOut());
	}

	public void Normal()
	{
		GameControl.control.difficulty = 2;
		GameControl.control.checkpoint = 0;
        GameControl.control.mainQuest = 0;
        GameControl.control.sideQuest1 = 0;
        GameControl.control.sideQuest2 = 0;
        GameControl.control.foundMap = false;
		GameControl.control.Save();
		StartCoroutine(LoadOut());
	}

	public void Hardcore()
	{
		GameControl.control.difficulty = 3;
		GameControl.control.checkpoint = 0;
        GameControl.control.mainQuest = 0;
        GameControl.control.sideQuest1 = 0;
        GameControl.control.sideQuest2 = 0;
        GameControl.control.foundMap = false;
		GameControl.control.Save();
		StartCoroutine(LoadOut());
	}

    /// <summary>
    /// Waits three seconds after the Whiteout trigger so the fade can play. It then shows the
    /// loading panel (visible only, not interactive) and loads the scene named by levelSelect.
    /// </summary>
    IEnumerator LoadOut()
    {
        Whiteout.SetTrigger("White");
        yield return new WaitForSeconds(3f);
        Loading.alpha = 1f;
        Application.LoadLevel(levelSelect);
    }

    public void ControlsView()
    {
        MainMenu.alpha = 0f;
        MainMenu.interactable = false;
        MainMenu.blocksRaycasts = false;
        Controls.alpha = 1f;
        Controls.interactable = true;
        Controls.blocksRaycasts = true;
    }
    
    /// <summary>
    /// Returns from either sub-panel by fully restoring the main menu and hiding both of the
    /// others.
    /// </summary>
    public void BackButton()
    {
        MainMenu.alpha = 1f;
        MainMenu.interactable = true;
        MainMenu.blocksRaycasts = true;
        Controls.alpha = 0f;
        Controls.interactable = false;
        Controls.blocksRaycasts = false;
		NewGameDifficulty.alpha = 0f;
		NewGameDifficulty.interactable = false;
		NewGameDifficulty.blocksRaycasts = false;
    }

    public void QuitGame()
    {
        StartCoroutine(QuitGameOut());
    }

    /// <summary>
    /// Uses the same three-second white fade as LoadOut before quitting. In the editor,
    /// Application.Quit has no effect.
    /// </summary>
    IEnumerator QuitGameOut()
    {
        Whiteout.SetTrigger("White");
        yield return new WaitForSeconds(3f);
        Application.Quit();
    }

    public void Website()
    {
        StartCoroutine(WebsiteOut());
    }

    IEnumerator WebsiteOut()
    {
        Whiteout.SetTrigger("White");
        yield return new WaitForSeconds(3f);
        Application.OpenURL("http://studio.example");
    }
    
}
