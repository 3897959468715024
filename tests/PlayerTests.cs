/*
 * Checks the player's health scripts, the sun's damage, the water sources, walking and the fall
 * trigger. Scene.Player builds a tagged player at (0, 1, 0) with a slider, a camera animator and
 * four fall markers; each test adds the sun, boxes or waters around it, steps the engine and reads
 * health from the player, its slider or GameControl. Health starts at 5400, as the drinking and
 * fall tests show. Drink sends the messages the engine would, and a checkpoint set by drinking
 * reaches the save file only below Hardcore.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PlayerTests : Scene
{
    TheSun Sun(GameObject player)
    {
        TheSun sun = Add<TheSun>("Sun");
        sun.player = player;
        return sun;
    }

    // The lines run from the sun at (150, 187, 97) to the head at y 1.5 and the body at y 0.5;
    // a small box near the player stops only the body's line, a tall one both.
    [Theory]
    [InlineData(0, 5390)]
    [InlineData(0.5f, 5395)]
    [InlineData(3, 5399)]
    public void SunDamageDependsOnWhichLinesReachThePlayerAtMostOncePerInterval(float blocker, int health)
    {
        Control();
        NewPlayerHealth player = Player();
        Sun(player.gameObject);
        if (blocker > 0) Box(new Vector3(3, blocker == 3 ? 4.7f : 4.23f, 1.94f), blocker);
        Engine.Step(60);
        // Sixty steps take 10 with both lines open, 5 with only the head's line, and 1 with both
        // shaded.
        Assert.Equal(health, player.currentHealth);
        Assert.Equal(health, player.healthSlider.value);
        Assert.Equal(health, GameControl.control.health);
    }

    [Fact]
    public void SunDoesNoDamageWithoutALineOrOnceHealthIsGone()
    {
        Control();
        NewPlayerHealth player = Player();
        Sun(player.gameObject);
        BoxCollider shade = Box(new Vector3(3, 4.7f, 1.94f), 3);
        Engine.Step(60);
        // The tall box keeps the damage to 1 over the first sixty steps.
        Assert.Equal(5399, player.currentHealth);
        Object.Destroy(shade.gameObject);
        // With the shade gone but the player on layer 17, the lines report no connection and
        // health stays at 5399.
        player.gameObject.layer = 17;
        Engine.Step(150);
        Assert.Equal(5399, player.currentHealth);
        Assert.Contains("no connection", Log);
        NewPlayerHealth burnt = Player();
        Sun(burnt.gameObject);
        Engine.Step();
        // A player already at 0 is not pushed below it by the sun.
        burnt.currentHealth = 0;
        Engine.Step(60);
        Assert.Equal(0, burnt.currentHealth);
    }

    [Theory]
    [InlineData(0, "Forwards")]
    [InlineData(1, "Backwards")]
    [InlineData(2, "Right")]
    [InlineData(3, "Left")]
    [InlineData(4, "Crumple")]
    public void DeathFreezesThePlayerOnceAndFallsTheFirstClearWay(int blocked, string fall)
    {
        Control().mainQuest = 3;
        // No collider on the player, so the boxes are what the fall checks can meet.
        NewPlayerHealth player = Player(collider: false);
        // Each way is one unit from the player toward its marker at the markers' height; blocking
        // the first i of them leaves way i as the first clear fall, and all four blocked gives
        // Crumple.
        Vector3[] ways = { new Vector3(0, 2, 1), new Vector3(0, 2, -1), new Vector3(1, 2, 0), new Vector3(-1, 2, 0) };
        for (int i = 0; i < blocked; i++) Box(ways[i], 0.5f);
        Engine.Step();
        // 5000 off 5400 leaves 400, so the player is still alive and can move.
        player.TakeDamage(5000);
        Engine.Step();
        Assert.Equal(400, GameControl.control.health);
        Assert.True(player.GetComponent<FirstPersonController>().enabled);
        player.TakeDamage(400);
        // Damage after death still lowers the slider to -10, but the death handling and its
        // analytics event happen once.
        player.TakeDamage(10);
        Assert.Equal(-10, player.healthSlider.value);
        // The event name carries mainQuest 3 and the default difficulty 2 from Control.
        Assert.Single(Regex.Matches(Log, "Analytics Death3 Difficulty=2"));
        Assert.Equal(RigidbodyConstraints.FreezePosition, player.GetComponent<Rigidbody>().constraints);
        Assert.False(player.GetComponent<FirstPersonController>().enabled);
        Assert.True(player.playerCam.IsSet(fall));
        player.Done();
        Assert.True(player.playerCam.IsSet("Done"));
    }

    [Fact]
    public void LegacyHealthHurtsTintsAndDiesOnce()
    {
        // The older health script, set up with the audio and first-person components it turns off
        // on death.
        PlayerHealth player = Add<PlayerHealth>("Player");
        Add<Rigidbody>(player);
        AudioSource audio = Add<AudioSource>(player);
        audio.clip = Clip(1);
        Add<FirstPersonCharacter>(player);
        Add<FirstPersonHeadBob>(player);
        Add<SimpleMouseRotator>(player);
        player.healthSlider = Add<Slider>();
        player.damageImage = Add<Image>();
        player.head = Add<Animator>();
        player.deathClip = Clip(2);
        Engine.Step();
        // Movement is set first so its reset on death shows.
        player.head.SetTrigger("Movement");
        player.TakeDamage(400);
        Engine.Step();
        // 400 off 5400 leaves 5000; the hurt sound plays and the damage image gains some alpha.
        Assert.Equal(5000, player.healthSlider.value);
        Assert.True(audio.isPlaying);
        Assert.True(player.damageImage.color.a > 0);
        player.TakeDamage(5000);
        Assert.Equal(RigidbodyConstraints.FreezePosition, player.GetComponent<Rigidbody>().constraints);
        Assert.False(player.head.IsSet("Movement"));
        Assert.True(player.head.IsSet("Die"));
        Assert.Same(player.deathClip, audio.clip);
        Assert.False(player.GetComponent<FirstPersonCharacter>().enabled || player.GetComponent<FirstPersonHeadBob>().enabled || player.GetComponent<SimpleMouseRotator>().enabled);
        player.Done();
        // Done clears the Die trigger as it sets Done.
        Assert.False(player.head.IsSet("Die"));
        Assert.True(player.head.IsSet("Done"));
    }

    Animator DamageImage() => Add<Animator>("Damage Image", "DamageImg");

    // Clicks the water as the engine would: Water takes the press, the others the release inside their trigger.
    static void Drink(Component water, Collider player, bool inside = true)
    {
        if (inside) water.gameObject.SendMessage("OnTriggerEnter", player);
        water.gameObject.SendMessage(water is Water ? "OnMouseDown" : "OnMouseUpAsButton");
    }

    [Theory]
    [InlineData("Water", 2)]
    [InlineData("Water", 3)]
    [InlineData("WaterNew", 2)]
    [InlineData("WaterNew", 3)]
    [InlineData("OasisWater", 2)]
    [InlineData("OasisWater", 3)]
    public void DrinkingHealsAndSetsTheCheckpointSavedOnlyBelowHardcore(string kind, int difficulty)
    {
        Control(difficulty);
        NewPlayerHealth player = Player();
        Animator damage = DamageImage();
        // Set beforehand so the heal can be seen clearing it.
        damage.SetTrigger("Dying Again");
        Animator pump = Add<Animator>("Pump");
        Component water;
        if (kind == "Water") { Water w = Add<Water>("Water"); w.playerObject = player.gameObject; w.damageImage = damage; w.thisCheckpoint = 4; water = w; }
        else if (kind == "WaterNew") { WaterNew w = Add<WaterNew>("Water"); w.waterPump = pump; w.thisCheckpoint = 4; water = w; }
        else { OasisWater w = Add<OasisWater>("Water"); w.thisCheckpoint = 4; water = w; }
        Engine.Step();
        // 2000 off 5400 leaves 3400, which drinking tops back up to 5400.
        player.TakeDamage(2000);
        Engine.Step();
        Drink(water, player.GetComponent<Collider>());
        Engine.Step();
        Assert.Equal(5400, GameControl.control.health);
        Assert.Equal(4, GameControl.control.checkpoint);
        // Hardcore (3) still sets the checkpoint but writes no save.
        Assert.Equal(difficulty < 3, File.Exists(SavePath));
        if (kind == "WaterNew") Assert.True(pump.IsSet("Drink") && damage.IsSet("TopOff"));
        else Assert.True(damage.IsSet("Healed") && !damage.IsSet("Dying Again"));
    }

    [Fact]
    public void DrinkingOutOfReachChangesNothing()
    {
        Control();
        NewPlayerHealth player = Player();
        Animator damage = DamageImage();
        Water far = Add<Water>("Water");
        far.playerObject = player.gameObject;
        far.playerTransform = player.transform;
        far.damageImage = damage;
        // Six units from the player, beyond Water's range check.
        far.transform.position = new Vector3(0, 1, 6);
        far.thisCheckpoint = 4;
        WaterNew pump = Add<WaterNew>("Pump");
        pump.waterPump = Add<Animator>();
        pump.thisCheckpoint = 4;
        OasisWater oasis = Add<OasisWater>("Oasis");
        oasis.thisCheckpoint = 4;
        Engine.Step();
        player.TakeDamage(2000);
        // The first two get no trigger entry and the oasis gets an exit after its entry, so none
        // has the player inside when clicked.
        Drink(far, null, inside: false);
        Assert.Contains("Not In Range", Log);
        Drink(pump, null, inside: false);
        oasis.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        oasis.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        Drink(oasis, null, inside: false);
        Assert.Equal(3400, player.currentHealth);
        Assert.Equal(0, GameControl.control.checkpoint);
        Assert.False(damage.IsSet("Healed") || pump.waterPump.IsSet("Drink"));
    }

    Movement Walker()
    {
        Movement walker = Add<Movement>("Player");
        Add<BoxCollider>(walker);
        // Already falling at 3, so the test can see vertical speed kept through the walk.
        Add<Rigidbody>(walker).velocity = new Vector3(0, -3, 0);
        walker.head = Add<Animator>("Head");
        walker.zeroFriction = new PhysicMaterial();
        walker.highFriction = new PhysicMaterial();
        walker.gravityMultiplier = 2;
        return walker;
    }

    [Fact]
    public void WalkingFollowsTheAxesKeepsFallingAndSwapsFriction()
    {
        Movement walker = Walker();
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Engine.Step();
        Vector3 velocity = walker.GetComponent<Rigidbody>().velocity;
        // Axes (1, 1) normalised give 0.7071 each, scaled to 2 sideways and 3 forwards; y keeps -3
        // plus one 0.02 s step of gravity.
        Assert.Equal(2 * 0.7071f, velocity.x, 3);
        Assert.Equal(-3 - 9.81f * 0.02f, velocity.y, 3);
        Assert.Equal(3 * 0.7071f, velocity.z, 3);
        Assert.True(walker.head.IsSet("Movement") && !walker.head.IsSet("Idle"));
        Assert.Same(walker.zeroFriction, walker.GetComponent<Collider>().material);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Engine.Step();
        // With no input the sideways velocity drops straight to 0.
        Assert.Equal(0, walker.GetComponent<Rigidbody>().velocity.x);
        Assert.True(walker.head.IsSet("Idle") && !walker.head.IsSet("Movement"));
        Assert.Same(walker.highFriction, walker.GetComponent<Collider>().material);
    }

    [Fact]
    public void FallingIntoTheDropKillsThePlayer()
    {
        Control();
        NewPlayerHealth player = Player();
        Animator head = Add<Animator>("Head");
        // Parented to the player so the death can be read from its Forwards trigger.
        head.transform.parent = player.transform;
        DieFromFall drop = Add<DieFromFall>("Drop");
        Engine.Step();
        // A rock entering the drop changes nothing; only the player's collider kills.
        drop.gameObject.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rock"));
        Assert.False(head.IsSet("Forwards"));
        Assert.Equal(5400, player.currentHealth);
        drop.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.True(head.IsSet("Forwards"));
        Assert.Equal(0, player.currentHealth);
    }
}
