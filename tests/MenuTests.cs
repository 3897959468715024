/*
 * Drives the main menu, the kept GameControl and the scene-switching scripts. LoadMainMenu
 * registers a builder that wires a fresh SMenuController and GameControl into the MainMenu scene,
 * loads it and steps twice before each test acts. Menu actions are checked for their panel states,
 * the save they write and the 150-step whiteout delay before a load or quit, while the GameControl
 * tests call Save and Load directly. The last test runs the whole program through Program.Main and
 * reads its log and save file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Both are reassigned on every build of MainMenu, so after a reload built is the newest
    /// GameControl, not necessarily the kept one.
    /// </summary>
    SMenuController menu;
    GameControl built;

    void MainMenu()
    {
        built = Add<GameControl>("GameControl");
        menu = Add<SMenuController>("Menu");
        menu.MainMenu = Add<CanvasGroup>("Main");
        menu.NewGameDifficulty = Add<CanvasGroup>("Difficulty");
        menu.Controls = Add<CanvasGroup>("Controls");
        menu.Loading = Add<CanvasGroup>("Loading");
        // Loading starts hidden so the test can see it reach 1 only together with the level load.
        menu.Loading.alpha = 0;
        menu.Whiteout = Add<Animator>("Whiteout");
        menu.levelSelect = "Desert";
    }

    void LoadMainMenu()
    {
        Engine.Register("MainMenu", MainMenu);
        Application.LoadLevel("MainMenu");
        Engine.Step(2);
    }

    [Theory]
    [InlineData("KidMode", 1)]
    [InlineData("Normal", 2)]
    [InlineData("Hardcore", 3)]
    public void NewGameSetsTheDifficultyZeroesProgressSavesAndLoadsTheLevelAfterTheWhiteout(string button, int difficulty)
    {
        LoadMainMenu();
        // Progress is set before NewGame so the reset of mainQuest, checkpoint and foundMap shows.
        GameControl.control.mainQuest = 4;
        GameControl.control.checkpoint = 2;
        GameControl.control.foundMap = true;
        menu.NewGame();
        // Presses the difficulty button by its method name: KidMode, Normal or Hardcore.
        typeof(SMenuController).GetMethod(button).Invoke(menu, null);
        Assert.Equal(difficulty, GameControl.control.difficulty);
        Assert.Equal(0, GameControl.control.mainQuest + GameControl.control.checkpoint);
        Assert.False(GameControl.control.foundMap);
        Assert.Contains("\"difficulty\":" + difficulty, File.ReadAllText(SavePath));
        Assert.True(menu.Whiteout.IsSet("White"));
        // After 149 of the 150 steps the menu scene is still loaded and the loading panel still
        // hidden.
        Engine.Step(149);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(0, menu.Loading.alpha);
        Engine.Step();
        Assert.Equal(1, menu.Loading.alpha);
        Assert.Equal("Desert", Application.loadedLevelName);
    }

    [Fact]
    public void ContinueLoadsTheLevelAfterTheWhiteoutWithProgressKept()
    {
        LoadMainMenu();
        GameControl.control.mainQuest = 4;
        menu.Continue();
        Assert.True(menu.Whiteout.IsSet("White"));
        Engine.Step(150);
        Assert.Equal("Desert", Application.loadedLevelName);
        Assert.Equal(4, GameControl.control.mainQuest);
    }

    /// <summary>
    /// One panel as "alpha interactable blocksRaycasts", so several panels compare in one string.
    /// </summary>
    static string Shown(CanvasGroup panel) => panel.alpha + " " + panel.interactable + " " + panel.blocksRaycasts;

    [Fact]
    public void PanelsShowOneAtATimeWithInputOnlyOnTheShownPanel()
    {
        LoadMainMenu();
        Assert.True(File.Exists(SavePath));
        Assert.Equal("1 True True|0 False False|0 False False", Shown(menu.MainMenu) + "|" + Shown(menu.NewGameDifficulty) + "|" + Shown(menu.Controls));
        menu.NewGame();
        // The main panel stays faintly visible at 0.33 behind the difficulty panel but takes no
        // input.
        Assert.Equal("0.33 False False|1 True True", Shown(menu.MainMenu) + "|" + Shown(menu.NewGameDifficulty));
        menu.BackButton();
        menu.ControlsView();
        Assert.Equal("0 False False|0 False False|1 True True", Shown(menu.MainMenu) + "|" + Shown(menu.NewGameDifficulty) + "|" + Shown(menu.Controls));
        menu.BackButton();
        Assert.Equal("1 True True|0 False False", Shown(menu.MainMenu) + "|" + Shown(menu.Controls));
    }

    [Fact]
    public void MenuAwakeKeepsAnExistingSave()
    {
        // A save already on disk before the menu starts must come through unchanged.
        File.WriteAllText(SavePath, "{\"mainQuest\":7}");
        LoadMainMenu();
        Assert.Equal("{\"mainQuest\":7}", File.ReadAllText(SavePath));
    }

    [Fact]
    public void QuitAndWebsiteWaitForTheWhiteout()
    {
        LoadMainMenu();
        menu.QuitGame();
        menu.Website();
        Assert.True(menu.Whiteout.IsSet("White"));
        Engine.Step(149);
        // The quit flag stays off until the full 150 steps have passed; the website call logs its
        // OpenURL.
        Assert.False(Engine.quit);
        Engine.Step();
        Assert.True(Engine.quit);
        Assert.Contains("Application.OpenURL http://studio.example", Log);
    }

    [Fact]
    public void TheFirstGameControlIsKeptAcrossLoadsAndCopiesDestroyTheirObject()
    {
        LoadMainMenu();
        GameControl first = GameControl.control;
        // The reload builds a second GameControl; the first stays in GameControl.control while the
        // copy's object is destroyed, which Unity's bool conversion reads as false.
        Application.LoadLevel("MainMenu");
        Engine.Step(2);
        Assert.Same(first, GameControl.control);
        Assert.True(first);
        Assert.False(built.gameObject);
    }

    [Fact]
    public void SaveWritesTheProgressAndLoadReadsItBackButNotHealthBusyOrTheDoor()
    {
        GameControl control = Control(3);
        Engine.Step();
        control.checkpoint = 2; control.mainQuest = 5; control.sideQuest1 = 1; control.sideQuest2 = 2; control.foundMap = true;
        control.int1 = 7; control.int3 = 9; control.bool2 = true;
        // These three change before Save and again before Load, and Load leaves the second values
        // in place.
        control.health = 100; control.busy = true; control.doorFall = true;
        control.Save();
        Assert.DoesNotContain("health", File.ReadAllText(SavePath));
        control.difficulty = 1; control.checkpoint = 0; control.mainQuest = 0; control.sideQuest1 = 0; control.sideQuest2 = 0;
        control.foundMap = false; control.int1 = 0; control.int3 = 0; control.bool2 = false;
        control.health = 1; control.busy = false; control.doorFall = false;
        control.Load();
        Assert.Equal("3 2 5 1 2 True 7 9 True", string.Join(" ", control.difficulty, control.checkpoint, control.mainQuest,
            control.sideQuest1, control.sideQuest2, control.foundMap, control.int1, control.int3, control.bool2));
        Assert.Equal("1 False False", string.Join(" ", control.health, control.busy, control.doorFall));
    }

    [Fact]
    public void LoadWithoutASaveChangesNothing()
    {
        // The constructor deleted any save, so Load has nothing to read and must keep these
        // values.
        GameControl control = Control(3);
        control.mainQuest = 6;
        control.Load();
        Assert.Equal(3, control.difficulty);
        Assert.Equal(6, control.mainQuest);
    }

    [Fact]
    public void DebugOverlayShowsTheCheckpointAndItsButtonsSaveLoadAndQuit()
    {
        Control();
        Add<ChangeVariables>();
        Engine.Step();
        GameControl.control.checkpoint = 3;
        // The overlay's buttons are hit by screen clicks: (20, 20) saves, (150, 20) loads and (20,
        // 80) quits.
        Input.Click(new Vector2(20, 20));
        Engine.Step();
        Assert.Contains("Checkpoint: 3", GUI.labels);
        Assert.Contains("\"checkpoint\":3", File.ReadAllText(SavePath));
        GameControl.control.checkpoint = 0;
        Input.Click(new Vector2(150, 20));
        Engine.Step();
        Assert.Equal(3, GameControl.control.checkpoint);
        Assert.False(Engine.quit);
        Input.Click(new Vector2(20, 80));
        Engine.Step();
        Assert.True(Engine.quit);
    }

    void Switch(Component by, string message, string scene)
    {
        // A step on each side of the message, so the scene name is read only after a step has
        // followed it.
        Engine.Step();
        by.gameObject.SendMessage(message);
        Engine.Step();
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void SceneSwitchesLoadTheirScenes()
    {
        Switch(Add<GameOver>(), "GameIsOver", "MainMenu");
        Switch(Add<Credits>(), "LoadCredits", "credits");
        Switch(Add<BackHome>(), "EndCredits", "MainMenu");
        Switch(Add<Credits>(), "LoadCredits", "credits");
        // The pause menu gets a GameControl with health, a sun object and a speaker tagged
        // StoryAudio before its QuitGame.
        Control().health = 1;
        MenuControl pause = Add<MenuControl>();
        pause.sunObject = new GameObject("Sun");
        Add<AudioSource>("Speaker", "StoryAudio");
        Switch(pause, "QuitGame", "MainMenu");
    }

    [Fact]
    public void RestarterReloadsTheSceneForThePlayerOnly()
    {
        int builds = 0;
        GameObject restarter = null;
        // Counts each build of Desert: the first load makes it 1, the rock leaves it there and
        // only the Player-tagged collider brings it to 2.
        Engine.Register("Desert", () => { builds++; restarter = Add<Restarter>("Restarter").gameObject; });
        Application.LoadLevel("Desert");
        Engine.Step(2);
        restarter.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Rock", "Rock"));
        Engine.Step();
        Assert.Equal(1, builds);
        restarter.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Player", "Player"));
        Engine.Step();
        Assert.Equal(2, builds);
    }

    [Fact]
    public void TheStartPlaysANewGameIntoTheSunAndToTheOasis()
    {
        Program.Main();
        // 5400 health falls to 5360 after five seconds in the sun, and the oasis restores 5400 and
        // sets checkpoint 1, which the save file holds.
        Assert.Contains("Scene: Desert, loaded after 3 s", Log);
        Assert.Contains("Health after 5 s in the sun: 5360", Log);
        Assert.Contains("Health after drinking at the oasis: 5400\nCheckpoint: 1", Log);
        Assert.Contains("\"checkpoint\":1", File.ReadAllText(SavePath));
    }
}
