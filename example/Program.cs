using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

// The host's part: builds the scenes in code, as the editor's scene files would hold them, steps the
// engine stand-in and delivers the player's input.
public static class Program
{
    static SMenuController menu;
    static NewPlayerHealth health;
    static OasisWater oasis;

    static CanvasGroup Panel(string name) => new GameObject(name).AddComponent<CanvasGroup>();

    static void MainMenu()
    {
        new GameObject("GameControl").AddComponent<GameControl>();
        menu = new GameObject("Menu").AddComponent<SMenuController>();
        menu.MainMenu = Panel("Main");
        menu.NewGameDifficulty = Panel("Difficulty");
        menu.Controls = Panel("Controls");
        menu.Loading = Panel("Loading");
        menu.Whiteout = new GameObject("Whiteout").AddComponent<Animator>();
        menu.levelSelect = "Desert";
    }

    static void Desert()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        player.AddComponent<Rigidbody>();
        player.AddComponent<FirstPersonController>();
        health = player.AddComponent<NewPlayerHealth>();
        health.healthSlider = new GameObject("Health Bar").AddComponent<Slider>();
        health.playerCam = new GameObject("Player Camera").AddComponent<Animator>();
        new GameObject("Sun").AddComponent<TheSun>().player = player;
        new GameObject("Damage Image") { tag = "DamageImg" }.AddComponent<Animator>();
        oasis = new GameObject("Oasis").AddComponent<OasisWater>();
        oasis.thisCheckpoint = 1;
    }

    public static void Main()
    {
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("Desert", Desert);
        Application.LoadLevel("MainMenu");
        Engine.Step();
        Console.WriteLine("Scene: " + Application.loadedLevelName);
        Engine.Step();
        menu.NewGame();
        menu.Normal();
        Console.WriteLine("New game, difficulty " + GameControl.control.difficulty);
        int steps = 0;
        for (; Application.loadedLevelName != "Desert"; steps++) Engine.Step();
        Console.WriteLine("Scene: " + Application.loadedLevelName + ", loaded after " + steps * Time.deltaTime + " s of whiteout");
        Engine.Step();
        Console.WriteLine("Health: " + health.currentHealth);
        for (int second = 1; second <= 5; second++)
        {
            Engine.Run(1);
            Console.WriteLine("Health after " + second + " s in the sun: " + GameControl.control.health);
        }
        oasis.gameObject.SendMessage("OnTriggerEnter", health.GetComponent<Collider>());
        oasis.gameObject.SendMessage("OnMouseUpAsButton");
        Engine.Step();
        Console.WriteLine("Health after drinking at the oasis: " + GameControl.control.health);
        Console.WriteLine("Checkpoint: " + GameControl.control.checkpoint);
        Console.WriteLine("Save file: " + File.ReadAllText(Application.persistentDataPath + "/aquam.situla"));
    }
}
