using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    SMenuController menu;

    void MainMenu()
    {
        Add<GameControl>("GameControl");
        menu = Add<SMenuController>("Menu");
        menu.MainMenu = Add<CanvasGroup>("Main");
        menu.NewGameDifficulty = Add<CanvasGroup>("Difficulty");
        menu.Controls = Add<CanvasGroup>("Controls");
        menu.Loading = Add<CanvasGroup>("Loading");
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
        GameControl.control.mainQuest = 4;
        GameControl.control.checkpoint = 2;
        GameControl.control.foundMap = true;
        menu.NewGame();
        typeof(SMenuController).GetMethod(button).Invoke(menu, null);
        Assert.Equal(difficulty, GameControl.control.difficulty);
        Assert.Equal(0, GameControl.control.mainQuest + GameControl.control.checkpoint);
        Assert.False(GameControl.control.foundMap);
        Assert.Contains("\"difficulty\":" + difficulty, File.ReadAllText(SavePath));
        Assert.True(menu.Whiteout.IsSet("White"));
        Engine.Step(149);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(0, menu.Loading.alpha);
        Engine.Step();
        Assert.Equal(1, menu.Loading.alpha);
        Assert.Equal("Desert", Application.loadedLevelName);
    }
}
