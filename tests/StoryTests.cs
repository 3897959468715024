/*
 * Tests for story progress, the pause menu, readable notes and the two endings. Each test builds a
 * small level from Scene helpers, drives it with SendMessage calls in place of mouse and trigger
 * events, and advances time with Engine.Step. The shared fields pause, scroll, speaker and control
 * are set by the helper that builds those objects, so a test must call PauseMenu or Note before
 * reading them. Results are read from the GameControl.control and StoryControl.sControl
 * singletons, animator triggers, the Log text and object positions. Step counts below are read at
 * 0.02 s a step, the rate that makes the pause test's 200 and 150 steps the 4 s and 3 s of its
 * name.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class StoryTests : Scene
{
    // A story point of the level, with the level's StoryControl.
    SetStoryPoint StoryPoint(int main, int side1, int side2)
    {
        StoryControl story = Add<StoryControl>("Story");
        story.audioplayer = Add<AudioSource>(story);
        story.main = new[] { Clip(5) };
        SetStoryPoint point = Add<SetStoryPoint>("Story Point");
        point.mainStory = main;
        point.sideStory1 = side1;
        point.sideStory2 = side2;
        // The level is stepped once before the point is returned, so each test clicks on objects
        // that have already run a frame.
        Engine.Step();
        return point;
    }

    [Fact]
    public void StoryPointAdvancesEachTrackOneStageAndPlaysTheFirstNarration()
    {
        // Control() leaves all three quests at 0 here, so the point's stages 1, 1, 1 are each one
        // above the current stage.
        Control();
        SetStoryPoint point = StoryPoint(1, 1, 1);
        point.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("1 1 1", string.Join(" ", GameControl.control.mainQuest, GameControl.control.sideQuest1, GameControl.control.sideQuest2));
        Assert.True(StoryControl.sControl.audioplayer.isPlaying);
        // The one clip the helper gave the StoryControl is the one expected to play.
        Assert.Same(StoryControl.sControl.main[0], StoryControl.sControl.audioplayer.clip);
    }

    [Fact]
    public void StoryPointThatSkipsAStageChangesNothing()
    {
        // From stages 1, 0, 0 the point asks for 3, 2, 0: the main track would jump two stages,
        // the first side track two, and the second not at all. The expected result is no change on
        // any track and no narration.
        Control().mainQuest = 1;
        SetStoryPoint point = StoryPoint(3, 2, 0);
        point.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("1 0 0", string.Join(" ", GameControl.control.mainQuest, GameControl.control.sideQuest1, GameControl.control.sideQuest2));
        Assert.False(StoryControl.sControl.audioplayer.isPlaying);
    }

    /// <summary>
    /// Set by PauseMenu; the pause tests read all the menu's wiring back through it.
    /// </summary>
    MenuControl pause;

    static CanvasGroup Group(float alpha)
    {
        CanvasGroup group = Add<CanvasGroup>("Group");
        group.alpha = alpha;
        return group;
    }

    // The level's pause menu, its button and the objects it reaches.
    MenuButton PauseMenu(bool foundMap)
    {
        Control().foundMap = foundMap;
        NewPlayerHealth player = Player();
        pause = Add<MenuControl>("Pause Menu");
        pause.sunObject = Add<TheSun>("Sun").gameObject;
        pause.sunObject.GetComponent<TheSun>().player = player.gameObject;
        pause.player = player.gameObject;
        pause.firstPersonController = player.GetComponent<FirstPersonController>();
        // Set true so the test can see the pause clear it.
        pause.firstPersonController.moveButtonDown = true;
        pause.damageImage = Add<Animator>();
        pause.fade = Add<Animator>();
        pause.playerCam = player.playerCam;
        pause.storyAudio = Add<AudioSource>();
        pause.storyAudio.clip = Clip(60);
        pause.storyAudio.Play();
        pause.notes = Add<Animator>();
        pause.menuCanvas = Group(0);
        // Only the menu canvas starts hidden and closed to input; the other groups start fully
        // shown, so a fade in either direction is visible.
        pause.menuCanvas.interactable = pause.menuCanvas.blocksRaycasts = false;
        pause.menuButton = Group(1);
        pause.walkButton = Group(1);
        pause.mapButton = Group(1);
        pause.movePad = Group(1);
        pause.rotePad = Group(1);
        pause.menuUI = Group(1);
        pause.frontObj = player.frontObj;
        pause.backObj = player.backObj;
        pause.rightObj = player.rightObj;
        pause.leftObj = player.leftObj;
        // Tagged StoryAudio so the busy test can find it through FindGameObjectWithTag.
        Add<AudioSource>("Note Speaker", "StoryAudio");
        MenuButton button = Add<MenuButton>("Menu Button");
        Engine.Step();
        return button;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PauseStopsThePlayerAndSunShowsTheMenuAfter4sAndUnpauseRestoresAllAfter3s(bool foundMap)
    {
        MenuButton button = PauseMenu(foundMap);
        TheSun sun = pause.sunObject.GetComponent<TheSun>();
        // One second of story audio plays before the press. With the 6 steps after resuming, this
        // pins the clip time at 56 steps, 1.12 s, so resuming must continue the clip rather than
        // restart it.
        Engine.Step(50);
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.False(pause.firstPersonController.moveButtonDown);
        Assert.False(pause.menuButton.interactable || pause.walkButton.interactable || pause.movePad.interactable || pause.rotePad.interactable);
        // After the press the map button stays interactable only when the map has not been found,
        // and after 4 s it has faded only when it has been found.
        Assert.Equal(!foundMap, pause.mapButton.interactable);
        Assert.False(pause.damageImage.enabled);
        Assert.Equal(0, sun.SightDamage + sun.HalfDamage + sun.BlindDamage);
        Assert.Equal(RigidbodyConstraints.FreezeAll, pause.player.GetComponent<Rigidbody>().constraints);
        Assert.True(pause.playerCam.IsSet("Forwards") && pause.fade.IsSet("Pausing"));
        Assert.False(pause.storyAudio.isPlaying);
        Assert.Equal(0, pause.notes.speed);
        // 199 steps leave the canvas closed and the 200th opens it, so the menu becomes usable
        // exactly 4 s after the press.
        Engine.Step(199);
        Assert.True(pause.menuButton.alpha <= 0);
        Assert.Equal(foundMap, pause.mapButton.alpha <= 0);
        Assert.False(pause.menuCanvas.interactable);
        Engine.Step();
        Assert.True(pause.menuCanvas.interactable && pause.menuCanvas.blocksRaycasts);
        Engine.Step(50);
        Assert.True(pause.menuCanvas.alpha >= 1);

        button.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.True(pause.playerCam.IsSet("Get Up") && pause.fade.IsSet("Un-Pausing"));
        Assert.False(pause.menuCanvas.interactable || pause.menuCanvas.blocksRaycasts);
        // The same 149-then-1 split puts the return of the buttons exactly on the 150th step, 3 s
        // after the second press.
        Engine.Step(149);
        Assert.True(pause.menuCanvas.alpha <= 0);
        Assert.False(pause.menuButton.interactable);
        Engine.Step();
        Assert.True(pause.menuButton.interactable && pause.walkButton.interactable && pause.movePad.interactable && pause.rotePad.interactable);
        // The sun's damage values come back as 1, 5 and 10 after staying at zero throughout the
        // pause.
        Assert.Equal("1 5 10", string.Join(" ", sun.BlindDamage, sun.HalfDamage, sun.SightDamage));
        Assert.Equal(RigidbodyConstraints.None, pause.player.GetComponent<Rigidbody>().constraints);
        Assert.True(pause.damageImage.enabled && pause.storyAudio.isPlaying);
        Assert.Equal(1, pause.notes.speed);
        Engine.Step(6);
        Assert.InRange(pause.storyAudio.time, 1.1f, 1.2f);
        Engine.Step(44);
        Assert.True(pause.menuButton.alpha >= 1);
        Assert.True(pause.mapButton.alpha >= 1);
    }

    [Fact]
    public void PressingAgainBeforeTheDelayEndsCancelsTheEarlierPress()
    {
        MenuButton button = PauseMenu(false);
        TheSun sun = pause.sunObject.GetComponent<TheSun>();
        // The presses come at steps 0, 100 and 200, each 2 s apart, so none lasts out the 4-s
        // delay. After the third press and 100 more steps, the player is still frozen, with no
        // menu open and no story audio or sun damage.
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Engine.Step(100);
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Engine.Step(100);
        Assert.False(pause.menuCanvas.interactable || pause.menuCanvas.blocksRaycasts);
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Engine.Step(100);
        Assert.False(pause.menuButton.interactable || pause.storyAudio.isPlaying);
        Assert.Equal(0, sun.SightDamage + sun.HalfDamage + sun.BlindDamage);
        Assert.Equal(RigidbodyConstraints.FreezeAll, pause.player.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void BusyClearsWhenTheNoteSpeakersClipEnds()
    {
        PauseMenu(false);
        AudioSource speaker = GameObject.FindGameObjectWithTag("StoryAudio").GetComponent<AudioSource>();
        speaker.clip = Clip(1);
        speaker.Play();
        GameControl.control.busy = true;
        // Clip(1) ends between 45 steps (0.9 s) and 55 steps (1.1 s). Busy must last past the
        // first of these and be cleared by the second, with the speaker's clip emptied at the same
        // time.
        Engine.Step(45);
        Assert.True(GameControl.control.busy);
        Engine.Step(10);
        Assert.False(GameControl.control.busy);
        Assert.Null(speaker.clip);
    }

    [Fact]
    public void MenuInterfaceFadesOutOnceThePlayerIsDead()
    {
        PauseMenu(false);
        Engine.Step(10);
        // Alpha stays at 1 while the player lives and has fallen to 0 within 50 steps of health
        // reaching 0.
        Assert.Equal(1, pause.menuUI.alpha);
        pause.player.GetComponent<NewPlayerHealth>().currentHealth = 0;
        Engine.Step(50);
        Assert.True(pause.menuUI.alpha <= 0);
    }

    /// <summary>
    /// Set by Note; scroll and speaker carry the tags that the notes look up.
    /// </summary>
    Animator scroll;
    AudioSource speaker;
    GameControl control;

    // The tagged objects that notes look up, and a note that the player stands beside.
    T Note<T>(int mainQuest) where T : MonoBehaviour
    {
        control = Control();
        control.mainQuest = mainQuest;
        scroll = Add<Animator>("Scroll", "ScrollNotes");
        speaker = Add<AudioSource>("Speaker", "StoryAudio");
        T note = Add<T>("Note");
        // Height 10 is the start against which the note's later drop to -20 or -5 is measured.
        note.transform.position = new Vector3(0, 10, 0);
        return note;
    }

    static void Read(Component note)
    {
        Engine.Step();
        // The trigger enters with a collider tagged Player before the click, so every note is read
        // with the player beside it.
        note.gameObject.SendMessage("OnTriggerEnter", Add<BoxCollider>("Player", "Player"));
        note.gameObject.SendMessage("OnMouseUpAsButton");
    }

    [Fact]
    public void ReadingANoteAdvancesTheQuestsFromOneBelowPlaysItAndMakesThePlayerBusy()
    {
        Note note = Note<Note>(1);
        // Stages before reading are 1, 0, 2 and the note holds 2, 1, 5. The main and first side
        // tracks each sit one below and advance; the second side track is three below 5 and stays
        // at 2.
        control.sideQuest2 = 2;
        control.checkpoint = 3;
        note.MainStory = 2;
        note.SideStory1 = 1;
        note.SideStory2 = 5;
        note.noteAudio = Clip(10);
        Read(note);
        Assert.Equal("2 1 2", string.Join(" ", GameControl.control.mainQuest, GameControl.control.sideQuest1, GameControl.control.sideQuest2));
        Assert.True(speaker.isPlaying);
        Assert.Same(note.noteAudio, speaker.clip);
        Assert.True(scroll.IsSet("Note2"));
        // The log line carries the note's main stage and the checkpoint set above.
        Assert.Contains("Analytics Story Point2 Checkpoint=3", Log);
        Assert.True(GameControl.control.busy);
        Engine.Step(2);
        // Two steps after reading, the note has dropped from 10 to -20.
        Assert.Equal(-20, note.transform.position.y);
    }

    [Fact]
    public void ANoteClickedWhileBusyChangesNothing()
    {
        Note note = Note<Note>(1);
        note.MainStory = 2;
        control.busy = true;
        Read(note);
        // A busy player gets only a Busy log line, with no quest change, narration or scroll
        // animation.
        Assert.Contains("Busy", Log);
        Assert.Equal(1, GameControl.control.mainQuest);
        Assert.False(speaker.isPlaying || scroll.IsSet("Note2"));
    }

    [Fact]
    public void PassedNotesAreDestroyedAtStart()
    {
        // With the main quest at 4, the stage-4 note and the stage-3 bad note are destroyed in
        // their first step, and only the stage-5 note survives. A destroyed Unity object tests
        // false.
        Note note = Note<Note>(4);
        note.MainStory = 4;
        BadNote bad = Add<BadNote>("Bad Note");
        bad.MainStory = 3;
        Note next = Add<Note>("Next Note");
        next.MainStory = 5;
        Engine.Step();
        Assert.False(note || bad);
        Assert.True(next);
    }

    [Fact]
    public void BadNoteMovesTheQuestFromThreeBelowPlaysAndSendsTheBadEnding()
    {
        // From 17, the stage-20 bad note is three below and sets the quest to 20. The log reports
        // difficulty 2, which is what Control() leaves when called without an argument.
        BadNote note = Note<BadNote>(17);
        note.MainStory = 20;
        note.noteAudio = Clip(10);
        Read(note);
        Assert.Equal(20, GameControl.control.mainQuest);
        Assert.True(speaker.isPlaying && scroll.IsSet("Note20Bad"));
        Assert.Contains("Analytics Bad Ending Difficulty=2", Log);
        Engine.Step();
        Assert.Equal(-5, note.transform.position.y);
    }

    [Fact]
    public void BadNoteOtherwiseKeepsTheQuestAndIsSilentWhileBusy()
    {
        // At 18, two below, and with busy set, the quest stays put and no audio, scroll trigger or
        // ending line appears.
        BadNote note = Note<BadNote>(18);
        note.MainStory = 20;
        note.noteAudio = Clip(10);
        control.busy = true;
        Read(note);
        Assert.Equal(18, GameControl.control.mainQuest);
        Assert.False(speaker.isPlaying || scroll.IsSet("Note20Bad"));
        Assert.DoesNotContain("Bad Ending", Log);
    }

    [Fact]
    public void GoodEndingNoteThenTheHeadsAnimationEventsEndTheGame()
    {
        // The good-ending note is read at main quest 19 with its default stages.
        NoteGoodEnd note = Note<NoteGoodEnd>(19);
        note.noteAudio = Clip(10);
        NewPlayerHealth player = Player();
        Animator head = Add<Animator>("Head");
        head.transform.parent = player.transform;
        HeadAnimationActions actions = Add<HeadAnimationActions>(head);
        AudioSource fall = Add<AudioSource>(head);
        actions.fallSound = Clip(1);
        actions.explosion = Clip(2);
        CanvasGroup menu = Add<CanvasGroup>("Menu", "Menu");
        Animator fade = Add<Animator>("Fade", "Fade");
        Read(note);
        // Reading hides the Menu group and closes it to input, sets the head's Good End trigger,
        // starts the narration and loads the fall sound into the head's AudioSource.
        Assert.Equal("0 False False", menu.alpha + " " + menu.interactable + " " + menu.blocksRaycasts);
        Assert.True(head.IsSet("Good End") && speaker.isPlaying);
        Assert.Contains("Analytics Good Ending Difficulty=2", Log);
        Assert.Equal(-5, note.transform.position.y);
        Assert.Same(actions.fallSound, fall.clip);

        // The head's animation events are sent in the order they play. Explosion swaps in the
        // explosion clip, plays it and spawns a clone; BlackOut sets the fade's trigger; the level
        // loads one step after TheEnd.
        head.gameObject.SendMessage("ReadyExplosion");
        head.gameObject.SendMessage("Explosion");
        Assert.True(fall.isPlaying);
        Assert.Same(actions.explosion, fall.clip);
        Assert.Contains(Engine.objects, o => o.name == "Explosion(Clone)");
        head.gameObject.SendMessage("BlackOut");
        Assert.True(fade.IsSet("BlackOut"));
        Engine.Step(100);
        head.gameObject.SendMessage("FallSound");
        Assert.True(fall.isPlaying);
        head.gameObject.SendMessage("TheEnd");
        Engine.Step();
        Assert.Equal("GoodEnd", Application.loadedLevelName);
    }

    [Fact]
    public void FinalEndingLeavesOnlyDone()
    {
        FinalDeath death = Add<FinalDeath>();
        death.head = Add<Animator>("Head");
        death.head.SetTrigger("Die");
        // FinalEnding clears a pending Die trigger and sets Done in its place.
        death.gameObject.SendMessage("FinalEnding");
        Assert.False(death.head.IsSet("Die"));
        Assert.True(death.head.IsSet("Done"));
    }
}
