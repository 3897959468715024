/*
 * Tests for world behaviour: health-driven music, wind mixing, volume sliders, footsteps, streamed
 * groups, the map pickup, quest-driven map and note visuals, the rock door, the shine light,
 * distance highlighting and objects that follow the player. Each test builds its objects with
 * Scene helpers, fires trigger and click messages by hand with SendMessage, and checks values
 * after a fixed number of Engine.Step calls. Loader and Map are setup helpers that end by firing
 * the trigger or click that their tests then examine.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Scene
{
    [Fact]
    public void MusicPlaysTheSectionOfTheHealthBandAndLoopsWithinIt()
    {
        GameControl control = Control();
        MusicLoop music = Add<MusicLoop>("Music");
        AudioSource audio = Add<AudioSource>(music);
        music.music = Clip(400);
        (int health, float start, float end, float loop)[] bands = { (5400, 0, 156, 19.5f), (3000, 156, 213.5f, 156), (1000, 214, 332, 239) };
        foreach (var band in bands)
        {
            control.health = band.health;
            // Setting 100 first shows that each band starts at its section's start plus one 0.02-s
            // step, even the first band, where 100 already lies inside the section; 3000 health
            // gives 156.02.
            audio.time = 100;
            Engine.Step();
            Assert.Equal(band.start + 0.02f, audio.time, 3);
            // Reaching a section's end sends playback to its loop point plus one step: 213.5 at
            // 3000 health goes to 156.02.
            audio.time = band.end;
            Engine.Step();
            Assert.Equal(band.loop + 0.02f, audio.time, 3);
        }
    }

    [Fact]
    public void WindEasesTowardsTheInsideOrOutsideMix()
    {
        AudioController wind = Add<AudioController>("Cave");
        wind.master = new AudioMixer();
        // With fade speeds of 5, 200 steps are enough for the mix to settle near its targets.
        wind.fadeIn = wind.fadeOut = 5;
        wind.gameObject.SendMessage("OnTriggerEnter", null);
        Engine.Step(200);
        Assert.True(wind.master.GetFloat("InsideWind", out float inside));
        wind.master.GetFloat("OutsideWind", out float outside);
        Assert.Equal(-2f, inside, 2);
        Assert.Equal(-25f, outside, 2);
        // Leaving swaps the roles: inside wind eases down to -25 and outside wind up to 0.1.
        wind.gameObject.SendMessage("OnTriggerExit", null);
        Engine.Step(200);
        wind.master.GetFloat("InsideWind", out inside);
        wind.master.GetFloat("OutsideWind", out outside);
        Assert.Equal(-25f, inside, 2);
        Assert.Equal(0.1f, outside, 2);
    }

    [Fact]
    public void VolumeSlidersSetTheMixer()
    {
        VolumeControl volume = Add<VolumeControl>();
        volume.master = new AudioMixer();
        volume.desert = Add<Slider>();
        volume.music = Add<Slider>();
        volume.story = Add<Slider>();
        // Each slider value is written unchanged, after one step, to the mixer parameter of the
        // same name.
        volume.desert.value = -10;
        volume.music.value = -20;
        volume.story.value = 5;
        Engine.Step();
        volume.master.GetFloat("Desert", out float desert);
        volume.master.GetFloat("Music", out float music);
        volume.master.GetFloat("Story", out float story);
        Assert.Equal((-10f, -20f, 5f), (desert, music, story));
    }

    [Fact]
    public void FootstepsPlayAnotherClipOfTheGroundBelowWhileMoving()
    {
        GameControl control = Control();
        // Sand lies under the origin, where the feet stand, and Rock lies off to the side under x
        // = 5.
        Box(new Vector3(0, -1, 0), 1).tag = "Sand";
        Box(new Vector3(5, -1, 0), 1).tag = "Rock";
        Footsteps feet = Add<Footsteps>("Player");
        AudioSource audio = Add<AudioSource>(feet);
        AudioClip[] sand = { Clip(1), Clip(1) };
        // Rock comes first in the list, so the sand sounds must be found by ground tag, not by
        // list position. The copy keeps sand in its original order for the comparisons below.
        feet.steps = new List<Footfalls> { new Footfalls { groundType = "Rock", stepSounds = new[] { Clip(1), Clip(1) } }, new Footfalls { groundType = "Sand", stepSounds = (AudioClip[])sand.Clone() } };
        feet.timeBetweenSteps = 0.1f;
        // Ten steps standing still leave the source without a clip.
        Engine.Step(10);
        Assert.Null(audio.clip);
        control.moving = true;
        // Six steps are 0.12 s, past the 0.1-s gap between steps. The second sand clip plays and
        // the list is reordered to put it first; the footstep after the next 0.12 s plays the
        // other clip.
        Engine.Step(6);
        Assert.Same(sand[1], audio.clip);
        Assert.True(audio.isPlaying);
        Assert.Equal(new[] { sand[1], sand[0] }, feet.steps[1].stepSounds);
        Engine.Step(6);
        Assert.Same(sand[0], audio.clip);
    }

    GroupLoader Loader(int mainQuest)
    {
        Control().mainQuest = mainQuest;
        GroupLoader loader = Add<GroupLoader>("Loader");
        loader.groupInQuestion = "Ruins";
        // Checkpoint 5, with the quest at 6 in the streaming test; the quest-17 test shows that
        // nothing loads at 17.
        loader.groupCheckpoint = 5;
        loader.loading = Add<CanvasGroup>("Loading");
        loader.loading.alpha = 0;
        Engine.Step();
        loader.gameObject.SendMessage("OnTriggerEnter", null);
        return loader;
    }

    [Fact]
    public void GroupStreamsInBehindTheLoadingOverlayAndOutOnLeaving()
    {
        GroupLoader loader = Loader(6);
        // The overlay shows as soon as the player enters. The group is instantiated one step later
        // as Ruins(Clone) and the overlay clears; leaving destroys that instance.
        Assert.Equal(1, loader.loading.alpha);
        Assert.Null(loader.loadedGroup);
        Engine.Step();
        Assert.Equal("Ruins(Clone)", loader.loadedGroup.name);
        Assert.Contains(loader.loadedGroup, Engine.objects);
        Assert.Equal(0, loader.loading.alpha);
        GameObject group = loader.loadedGroup;
        loader.gameObject.SendMessage("OnTriggerExit", null);
        Assert.False(group);
        Assert.False(loader.active);
    }

    [Fact]
    public void NoGroupLoadsAtQuest17()
    {
        GroupLoader loader = Loader(17);
        Engine.Step();
        Assert.Null(loader.loadedGroup);
        Assert.Equal(0, loader.loading.alpha);
    }

    GetMap Map(int difficulty)
    {
        GameControl control = Control(difficulty);
        CanvasGroup button = Add<CanvasGroup>("Map Button", "MapButton");
        button.alpha = 0;
        button.interactable = false;
        GetMap map = Add<GetMap>("Map");
        map.maps = new GameObject[6];
        // The six maps start at height 1, so the hardcore drop to -15 is visible.
        for (int i = 0; i < 6; i++) map.maps[i] = new GameObject("Map") { transform = { position = new Vector3(i, 1, 0) } };
        Engine.Step();
        map.gameObject.SendMessage("OnMouseUpAsButton");
        return map;
    }

    [Fact]
    public void TheMapIsFoundOnceAndNeverOnHardcoreWhereTheMapsSink()
    {
        // Difficulty 2 finds the map and shows its button. After Engine.Reset, difficulty 3 leaves
        // the map unfound and sinks every map.
        GetMap map = Map(2);
        Assert.True(GameControl.control.foundMap);
        Assert.True(map.mapButton.interactable);
        Assert.Equal(1, map.mapButton.alpha);
        Engine.Reset();
        map = Map(3);
        Assert.False(GameControl.control.foundMap || map.mapButton.interactable);
        Assert.All(map.maps, m => Assert.Equal(-15, m.transform.position.y));
    }

    [Fact]
    public void MapOverlayNotePlaneAndMarkersFollowTheMainQuest()
    {
        GameControl control = Control();
        control.mainQuest = 3;
        OverlaySwitcher overlay = Add<OverlaySwitcher>();
        overlay.map = Add<SkinnedMeshRenderer>();
        overlay.overlay = new Material[15];
        NoteSwitcher notes = Add<NoteSwitcher>();
        notes.notePlane = Add<MeshRenderer>();
        notes.notes = new Material[16];
        for (int i = 0; i < 16; i++) notes.notes[i] = new Material(null);
        // The overlay materials are the first 15 note materials, so each Same check picks out a
        // single index.
        for (int i = 0; i < 15; i++) overlay.overlay[i] = notes.notes[i];
        checkpointSight sight = Add<checkpointSight>();
        // Markers start at (1, 1, 1), so both the move to the origin and the drop to -15 show up
        // as changes.
        for (int i = 0; i < sight.Group.Length; i++) sight.Group[i] = new GameObject("Marker") { transform = { position = new Vector3(1, 1, 1) } };
        Engine.Step();
        // At quest 3 the overlay and note plane take index 3; markers 0 to 3 sit at the origin
        // while the rest drop.
        Assert.Same(overlay.overlay[3], overlay.map.material);
        Assert.Same(notes.notes[3], notes.notePlane.material);
        Assert.All(sight.Group[..4], m => Assert.Equal("(0, 0, 0)", m.transform.position.ToString()));
        Assert.All(sight.Group[4..], m => Assert.Equal("(0, -15, 0)", m.transform.position.ToString()));
        // At quest 0 the note plane follows to index 0 but the overlay keeps index 3; at quest 15
        // every marker is raised.
        control.mainQuest = 0;
        Engine.Step();
        Assert.Same(overlay.overlay[3], overlay.map.material);
        Assert.Same(notes.notes[0], notes.notePlane.material);
        control.mainQuest = 15;
        Engine.Step();
        Assert.All(sight.Group, m => Assert.Equal("(0, 0, 0)", m.transform.position.ToString()));
    }

    [Fact]
    public void RockDoorFallsOnClickAndStaysDown()
    {
        Control();
        FallDown door = Add<FallDown>("Door");
        door.rockDoor = Add<Animator>();
        Engine.Step();
        door.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.True(door.rockDoor.IsSet("Fall") && GameControl.control.doorFall);
        Assert.False(door.rockDoor.IsSet("Is Down"));
        // A second door added after the fall reads the doorFall flag kept in GameControl and goes
        // straight to Is Down.
        FallDown again = Add<FallDown>("Door");
        again.rockDoor = Add<Animator>();
        Engine.Step();
        Assert.True(again.rockDoor.IsSet("Is Down"));
    }

    [Theory]
    [InlineData(1, 20f, 0.01f)]
    [InlineData(2, 60f, 60f)]
    public void ShineLightOpensWhileSomethingIsInsideOnTheEasiestDifficulty(int difficulty, float inside, float after)
    {
        Control(difficulty);
        ShineLight light = Add<ShineLight>("Light");
        light.shineDown = Add<Projector>();
        Engine.Step();
        light.gameObject.SendMessage("OnTriggerEnter", null);
        Engine.Step(150);
        // At difficulty 1 the field of view is 20 after 150 steps with something inside and 0.01
        // after 150 steps from leaving; at difficulty 2 it stays 60 both times.
        Assert.Equal(inside, light.shineDown.fieldOfView, 2);
        light.gameObject.SendMessage("OnTriggerExit", null);
        Engine.Step(150);
        Assert.Equal(after, light.shineDown.fieldOfView, 2);
    }

    [Fact]
    public void HighlightWithinReachAndDiffuseBeyond()
    {
        DistanceHighlight highlight = Add<DistanceHighlight>("Rock");
        Add<MeshRenderer>(highlight);
        highlight.player = new GameObject("Player").transform;
        highlight.highlightShader = Shader.Find("Outline");
        highlight.highlightDistance = 3;
        // The player sits at the origin, so a distance of 3 is exactly the highlight distance and
        // still gets the outline, while 4 falls back to Diffuse.
        highlight.transform.position = new Vector3(0, 0, 3);
        Engine.Step();
        Assert.Equal("Outline", highlight.GetComponent<Renderer>().material.shader.name);
        highlight.transform.position = new Vector3(0, 0, 4);
        Engine.Step();
        Assert.Equal("Diffuse", highlight.GetComponent<Renderer>().material.shader.name);
    }

    [Fact]
    public void FollowersKeepTheirOffsetAndTheHazeFacesTheView()
    {
        GameObject player = new GameObject("Player");
        HillFollow hill = Add<HillFollow>("Hill");
        hill.player = player;
        hill.height = -4;
        followPlayer follower = Add<followPlayer>("Follower");
        follower.player = player;
        follower.followPosition = new Vector3(1, 2, 3);
        Camera camera = Add<Camera>("Camera", "MainCamera");
        // From the origin the camera looks along +x, and the haze's forward comes out as -x,
        // pointing back toward the view.
        camera.transform.LookAt(new Vector3(1, 0, 0), Vector3.up);
        HeatHazePlane haze = Add<HeatHazePlane>("Haze");
        player.transform.position = new Vector3(10, 0, 10);
        Engine.Step();
        // The hill takes the player's x and z with its own height of -4; the follower adds its
        // offset (1, 2, 3) to the player's (10, 0, 10).
        Assert.Equal("(10, -4, 10)", hill.transform.position.ToString());
        Assert.Equal("(11, 2, 13)", follower.transform.position.ToString());
        Assert.Equal("(-1, 0, 0)", haze.transform.forward.ToString());
    }
}
