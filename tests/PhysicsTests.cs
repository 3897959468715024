/*
 * Checks the force scripts on kinematic bodies turned so their local z points along world x, which
 * tells a local push (world x) from a global one (world y or z). Body builds each component,
 * Configure or Set fill its fields by reflection, and the assertions read velocity, or angular
 * velocity for torque scripts. Each script is expected to leave its body non-kinematic and without
 * gravity once it acts. The expected figures fit the 100 or 10 settings scaled by a 0.02 s step
 * and the body's mass.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PhysicsTests : Scene
{
    // A component on a kinematic body turned so that its local z is the world's x.
    static Component Body(Type type, float mass = 1)
    {
        GameObject go = new GameObject(type.Name);
        // Looking toward +x from the origin turns local z onto world x.
        go.transform.LookAt(new Vector3(1, 0, 0), Vector3.up);
        Component c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
        go.GetComponent<Rigidbody>().mass = mass;
        go.GetComponent<Rigidbody>().isKinematic = true;
        // Only scripts with a useGravity field of their own get it cleared here.
        if (c.GetType().GetField("useGravity", All) != null) Set(c, "useGravity", false);
        return c;
    }

    /// <summary>
    /// Torque scripts are judged by angular velocity and the rest by linear velocity, chosen from
    /// the type name.
    /// </summary>
    static Vector3 Moved(Component c) =>
        c.GetType().Name.Contains("Torque") ? c.GetComponent<Rigidbody>().angularVelocity : c.GetComponent<Rigidbody>().velocity;

    // Fills the settings as the inspector would: the axes, the vector along z and the kill switch.
    static void Configure(Component c, string axes, float z, bool kill = true)
    {
        // Settings sit either in a field whose name ends in Config or on the component itself.
        FieldInfo configField = Array.Find(c.GetType().GetFields(All), f => f.Name.EndsWith("Config"));
        object config = configField == null ? c : configField.GetValue(c);
        foreach (FieldInfo f in config.GetType().GetFields(All))
        {
            // Every enum field takes the axes name, so Local and Global must both parse in each
            // script's enum.
            if (f.FieldType.IsEnum) f.SetValue(config, Enum.Parse(f.FieldType, axes));
            else if (f.Name.StartsWith("kill")) f.SetValue(config, kill);
            else if (f.Name.EndsWith("Z")) f.SetValue(config, z);
            else if (f.Name == "torquePower") f.SetValue(config, new Vector3(0, 0, z));
        }
    }

    [Theory]
    [InlineData(typeof(ForceForceStart), null)]
    [InlineData(typeof(ForceForceClick), "OnMouseDown")]
    [InlineData(typeof(ForceForceTrigger), "OnTriggerEnter")]
    [InlineData(typeof(ForceForceCollision), "OnCollisionEnter")]
    [InlineData(typeof(TorqueForceStart), null)]
    [InlineData(typeof(TorqueForceClick), "OnMouseDown")]
    [InlineData(typeof(TorqueForceTrigger), "OnTriggerEnter")]
    [InlineData(typeof(TorqueForceCollision), "OnCollisionEnter")]
    [InlineData(typeof(NewForceTorqueStart), null)]
    public void ContinuousPushOrSpinActsEachStepOnceItsEventSetsTheFlags(Type type, string message)
    {
        foreach (string axes in new[] { "Local", "Global" })
        {
            Engine.Reset();
            Component c = Body(type);
            Configure(c, axes, 100);
            if (message != null)
            {
                // Before its event, five steps must leave the body still.
                Engine.Step(5);
                Near(new Vector3(0, 0, 0), Moved(c));
                c.gameObject.SendMessage(message);
            }
            Engine.Step(5);
            Assert.False(c.GetComponent<Rigidbody>().useGravity || c.GetComponent<Rigidbody>().isKinematic);
            // 0.2 fits five steps of 100 × 0.02 = 2 force times 0.02 on mass 1, so 5 × 0.04; Local
            // lands on world x, Global stays on world z.
            Near(axes == "Local" ? new Vector3(0.2f, 0, 0) : new Vector3(0, 0, 0.2f), Moved(c));
        }
    }

    [Theory]
    [InlineData(typeof(ForcePulseStart), null)]
    [InlineData(typeof(ForcePulseClick), "OnMouseDown")]
    [InlineData(typeof(ForcePulseTrigger), "OnTriggerEnter")]
    [InlineData(typeof(ForcePulseCollision), "OnCollisionEnter")]
    [InlineData(typeof(TorquePulseStart), null)]
    [InlineData(typeof(TorquePulseClick), "OnMouseDown")]
    [InlineData(typeof(TorquePulseTrigger), "OnTriggerEnter")]
    [InlineData(typeof(TorquePulseCollision), "OnCollisionEnter")]
    public void PulseGivesOneImpulseOnItsEventAndRepeatsOnlyWithoutKill(Type type, string message)
    {
        foreach (bool kill in new[] { true, false })
        {
            Engine.Reset();
            Component c = Body(type, mass: 2);
            // The kill run uses Local axes and the repeat run Global, so the two cases also differ
            // in direction.
            Configure(c, kill ? "Local" : "Global", 10, kill);
            Engine.Step();
            if (message != null)
            {
                c.gameObject.SendMessage(message);
                c.gameObject.SendMessage(message);
            }
            // An impulse of 10 on mass 2 gives 5; with kill the second message adds nothing,
            // without it two messages give 10, and the start scripts fire once either way.
            float pushed = message == null || kill ? 5 : 10;
            Assert.False(c.GetComponent<Rigidbody>().useGravity || c.GetComponent<Rigidbody>().isKinematic);
            Near(kill ? new Vector3(pushed, 0, 0) : new Vector3(0, 0, pushed), Moved(c));
        }
    }

    // The four vectors: local force and torque along local z (the world's x), global ones along y.
    static Component Pushed(Type type, string infix, string mode, string field, object value)
    {
        // Mass 2 lets the figures tell Force and Impulse, which divide by mass, from Acceleration
        // and VelocityChange, which do not.
        Component c = Body(type, mass: 2);
        Set(c, "local" + infix + "Force" + mode, new Vector3(0, 0, 100));
        Set(c, "global" + infix + "Force" + mode, new Vector3(0, 100, 0));
        Set(c, "local" + infix + "Torque" + mode, new Vector3(0, 0, 100));
        Set(c, "global" + infix + "Torque" + mode, new Vector3(0, 100, 0));
        Set(c, field, value);
        return c;
    }

    static void Pushes(Component c, float amount)
    {
        // Local vectors land on world x and global ones on world y, so both velocities read
        // (amount, amount, 0).
        Near(new Vector3(amount, amount, 0), c.GetComponent<Rigidbody>().velocity);
        Near(new Vector3(amount, amount, 0), c.GetComponent<Rigidbody>().angularVelocity);
    }

    static Component Reaching(Type type, string mode, float distance)
    {
        // The player marker sits distance units along world z from the body at the origin, against
        // an activation distance of 5.
        Component c = Pushed(type, "Dist", mode, "activationObject", new GameObject("Player") { transform = { position = new Vector3(0, 0, distance) } }.transform);
        Set(c, "activationDistance", 5f);
        return c;
    }

    [Theory]
    [InlineData(typeof(DistanceForce), "Force", 0.02f)]
    [InlineData(typeof(DistanceAcceleration), "Accel", 0.04f)]
    [InlineData(typeof(DistanceImpulse), "Impulse", 1f)]
    [InlineData(typeof(DistanceVelocityChange), "VC", 2f)]
    public void WithinReachTheFourVectorsPushEachStepInTheirMode(Type type, string mode, float perStep)
    {
        Component c = Reaching(type, mode, 4);
        Engine.Step(2);
        // Per step the figures fit 100 × 0.02 = 2 in each mode: Impulse 2 / mass 2 = 1,
        // VelocityChange 2, Acceleration 2 × 0.02 = 0.04, Force 0.04 / mass 2 = 0.02.
        Pushes(c, 2 * perStep);
    }

    [Theory]
    [InlineData(typeof(DistanceForce), "Force")]
    [InlineData(typeof(DistanceAcceleration), "Accel")]
    [InlineData(typeof(DistanceImpulse), "Impulse")]
    [InlineData(typeof(DistanceVelocityChange), "VC")]
    public void OutOfReachNothingIsPushed(Type type, string mode)
    {
        Component c = Reaching(type, mode, 6);
        Engine.Step(2);
        // At distance 6 the range check logs and nothing moves.
        Assert.Contains("Too far away", Log);
        Pushes(c, 0);
    }

    [Theory]
    [InlineData(typeof(DistanceForce), "Force", 0.02f)]
    [InlineData(typeof(DistanceAcceleration), "Accel", 0.04f)]
    public void KeepActivatedGoesOnPushingOutOfReach(Type type, string mode, float perStep)
    {
        Component c = Reaching(type, mode, 4);
        Set(c, "keepActivated", true);
        Engine.Step();
        // Moved to 9 after one step in reach; with keepActivated the next two steps still push,
        // three in all.
        Get<Transform>(c, "activationObject").position = new Vector3(0, 0, 9);
        Engine.Step(2);
        Pushes(c, 3 * perStep);
    }

    // With a timer and activateOnce, pushing stops for good once the timer runs out.
    static void StopsForGood(Component c, Action again)
    {
        Set(c, "useTimer", true);
        Set(c, "secondsTillDeactivate", 0.1f);
        Set(c, "activateOnce", true);
        again();
        // The 0.1 s timer is five 0.02 s steps, so twenty steps outlast it.
        Engine.Step(20);
        Vector3 pushed = c.GetComponent<Rigidbody>().velocity;
        Assert.True(pushed.x > 0);
        again();
        Engine.Step(10);
        // With activateOnce, a new activation after the timer has run out leaves the velocity
        // where it was.
        Near(pushed, c.GetComponent<Rigidbody>().velocity);
    }

    [Theory]
    [InlineData(typeof(DistanceForce), "Force")]
    [InlineData(typeof(DistanceAcceleration), "Accel")]
    [InlineData(typeof(DistanceImpulse), "Impulse")]
    [InlineData(typeof(DistanceVelocityChange), "VC")]
    public void DistanceTimerWithActivateOnceStopsForGood(Type type, string mode)
    {
        StopsForGood(Reaching(type, mode, 4), () => { });
    }

    static Component Chosen(Type type, string mode) =>
        Pushed(type, "", mode, "activationType", Enum.Parse(type.GetNestedType("Activation"), "OnTriggerEnter"));

    [Theory]
    [InlineData(typeof(MultiActivationForce), "Force", 0.04f)]
    [InlineData(typeof(MultiActivationAcceleration), "Accel", 0.08f)]
    [InlineData(typeof(MultiActivationImpulse), "Impulse", 1f)]
    [InlineData(typeof(MultiActivationVelocityChange), "VC", 2f)]
    public void OnlyTheChosenMessageActivatesThePush(Type type, string mode, float pushed)
    {
        Component c = Chosen(type, mode);
        Engine.Step();
        c.gameObject.SendMessage("OnTriggerExit");
        c.gameObject.SendMessage("OnMouseDown");
        Engine.Step(2);
        // OnTriggerExit and OnMouseDown are not the chosen message, so nothing moves.
        Pushes(c, 0);
        c.gameObject.SendMessage("OnTriggerEnter");
        Engine.Step(2);
        // Force and Acceleration push on both steps, 2 × 0.02 and 2 × 0.04, while Impulse and
        // VelocityChange give their per-step figure only once.
        Pushes(c, pushed);
    }

    [Theory]
    [InlineData(typeof(MultiActivationForce), "Force")]
    [InlineData(typeof(MultiActivationAcceleration), "Accel")]
    [InlineData(typeof(MultiActivationImpulse), "Impulse")]
    [InlineData(typeof(MultiActivationVelocityChange), "VC")]
    public void ChosenMessageTimerWithActivateOnceStopsForGood(Type type, string mode)
    {
        Component c = Chosen(type, mode);
        Engine.Step();
        StopsForGood(c, () => c.gameObject.SendMessage("OnTriggerEnter"));
        // The second OnTriggerEnter, after the timer, must be turned away with this log line.
        Assert.Contains("No More Activations", Log);
    }
}
