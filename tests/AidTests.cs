/*
 * Checks four small scripts by driving them through the test engine: the story trigger's survival
 * log, the ray test's four lines, the move button's latch and the platformer input that feeds the
 * character's Move.
 */
using UnityEngine;
using Xunit;

public class AidTests : Scene
{
    [Fact]
    public void StoryTriggerLogsTheWholeMinutesSinceTheLevelLoaded()
    {
        StoryTriggers triggers = Add<StoryTriggers>();
        Engine.Run(150);
        triggers.gameObject.SendMessage("OnMouseDown");
        // The expected 2 is 150 / 60 = 2.5 cut to whole minutes.
        Assert.EndsWith("Minutes Survived\n2\n", Log);
    }

    [Fact]
    public void RayTestLogsWhatEachLineHitsOnLayersZeroAndThree()
    {
        rayTest test = Add<rayTest>();
        test.player = new GameObject("Player");
        test.frontObj = new GameObject("Front") { transform = { position = new Vector3(0, 1, 3) } };
        test.backObj = new GameObject("Back") { transform = { position = new Vector3(0, 1, -3) } };
        test.rightObj = new GameObject("Right") { transform = { position = new Vector3(3, 1, 0) } };
        test.leftObj = new GameObject("Left") { transform = { position = new Vector3(-3, 1, 0) } };
        // The front box is hit by name, the box behind on layer 1 is passed over ("nothing in
        // back"), and the left box on layer 3 reports its default name Box.
        Box(new Vector3(0, 1, 1.5f), 1).name = "Wall";
        Box(new Vector3(-1.5f, 1, 0), 1).gameObject.layer = 3;
        Box(new Vector3(0, 1, -1.5f), 1).gameObject.layer = 1;
        Engine.Step();
        Assert.Equal("Wall\nnothing in back\nnothing to right\nBox\n", Log);
    }

    [Fact]
    public void MoveButtonFlipsItsLatchOnEachClick()
    {
        MoveButton button = Add<MoveButton>();
        Engine.Step();
        button.gameObject.SendMessage("OnMouseUpAsButton");
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.Equal("movebuttondown true\nmovebuttondown false\n", Log);
    }

    [Fact]
    public void PlatformerMovesCrouchesAndJumpsOnceAtTheNextPhysicsStep()
    {
        Platformer2DUserControl control = Add<Platformer2DUserControl>();
        Rigidbody body = control.GetComponent<Rigidbody>();
        Input.SetAxis("Horizontal", 0.5f);
        Input.SetKey(KeyCode.LeftControl, true);
        Engine.Step();
        // 0.5 axis × maxSpeed 10 × crouchSpeed 0.5 with the control key held gives 2.5.
        Assert.Equal(2.5f, body.velocity.x);
        Input.PressButton("Jump");
        Engine.Step();
        // The jump is not in the velocity after one step, only after two more; 400 is jumpForce as
        // one impulse on a mass of 1.
        Assert.Equal(0, body.velocity.y);
        Engine.Step(2);
        Assert.Equal(400, body.velocity.y);
    }
}
