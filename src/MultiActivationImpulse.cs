/*
 * Gives the attached Rigidbody one-off impulses of force and torque when a chosen Unity event
 * fires. Each event handler checks that its event matches activationType and that the lock
 * hasBeenActivated is clear; if so, it sets activated and calls ImpulseForce at once. The push
 * therefore happens inside the event, not in FixedUpdate. ImpulseForce locks itself after one push
 * when activateOnce is set without useTimer. With useTimer, FixedUpdate counts timer down after
 * activation, then clears activated, can make the body kinematic again, and locks it if
 * activateOnce is set.
 */
using UnityEngine;

/// <summary>
/// Unity adds a Rigidbody alongside this component, so ImpulseForce and FixedUpdate have one to act
/// on.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class MultiActivationImpulse : MonoBehaviour
{
    public bool isKinematic;
    public enum Activation { Start, OnMouseDown, OnMouseUp, OnMouseUpAsButton, OnMouseEnter, OnMouseExit, OnMouseOver, OnCollisionEnter, OnCollisionExit, OnCollisionStay, OnTriggerEnter, OnTriggerExit, OnTriggerStay};
    public Activation activationType;
    public bool useTimer;
    public float secondsTillDeactivate;
    public bool activateOnce;
    /// <summary>
    /// It is read only at timer expiry in FixedUpdate, so it has no effect unless useTimer is set.
    /// </summary>
    public bool backToKinematic;

    private bool hasBeenActivated;
    private bool activated;
    private float timer;

    /// <summary>
    /// Each vector is scaled by Time.deltaTime at the moment of the triggering event; a vector left
    /// at zero adds nothing.
    /// </summary>
    public Vector3 localForceImpulse = new Vector3(0, 0, 0);
    public Vector3 globalForceImpulse = new Vector3(0, 0, 0);
    public Vector3 localTorqueImpulse = new Vector3(0, 0, 0);
    public Vector3 globalTorqueImpulse = new Vector3(0, 0, 0);

    private void Start()
    {
        // Loaded before any activation so the countdown starts full and Update stays silent until
        // FixedUpdate starts decrementing.
        timer = secondsTillDeactivate;
        if (activationType == Activation.Start)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                // The flag must be set before this call, because ImpulseForce does nothing while
                // activated is false.
                ImpulseForce();
            }
        }
    }

    private void OnMouseDown()
    {
        if (activationType == Activation.OnMouseDown)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnMouseUp()
    {
        if (activationType == Activation.OnMouseUp)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnMouseUpAsButton()
    {
        if (activationType == Activation.OnMouseUpAsButton)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnMouseEnter()
    {
        if (activationType == Activation.OnMouseEnter)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnMouseExit()
    {
        if (activationType == Activation.OnMouseExit)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnMouseOver()
    {
        if (activationType == Activation.OnMouseOver)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnCollisionEnter()
    {
        if (activationType == Activation.OnCollisionEnter)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnCollisionExit()
    {
        if (activationType == Activation.OnCollisionExit)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    /// <summary>
    /// Unity calls this on every physics step while contact lasts, so an impulse lands on each of
    /// those steps until the lock is set.
    /// </summary>
    private void OnCollisionStay()
    {
        if (activationType == Activation.OnCollisionStay)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnTriggerEnter()
    {
        if (activationType == Activation.OnTriggerEnter)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnTriggerExit()
    {
        if (activationType == Activation.OnTriggerExit)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    private void OnTriggerStay()
    {
        if (activationType == Activation.OnTriggerStay)
        {
            if (hasBeenActivated)
            {
                Debug.Log("No More Activations");
            }
            else
            {
                activated = true;
                ImpulseForce();
            }
        }
    }

    void Update()
    {
        // Logs the remaining seconds each frame once a countdown has begun; with
        // secondsTillDeactivate at zero it never logs.
        if (timer < secondsTillDeactivate)
        {
            Debug.Log(timer);
        }
    }

    private void FixedUpdate()
    {
        // Activated stays true for the whole countdown. Matching events during that window push
        // again, because the lock is set only after expiry.
        if (activated && useTimer)
        {
            if (timer > 0f)
            {
                timer -= Time.deltaTime;
            }
            else
            {
                timer = secondsTillDeactivate;
                activated = false;
                // Freezes the body again after the window, including one that ImpulseForce made
                // non-kinematic because isKinematic was clear.
                if (backToKinematic)
                {
                    GetComponent<Rigidbody>().isKinematic = true;
                }
                if (activateOnce)
                {
                    hasBeenActivated = true;
                }
            }
        }
    }

    /// <summary>
    /// Applies all four impulse vectors in one call. The activated check makes it do nothing when
    /// called with the flag clear.
    /// </summary>
    private void ImpulseForce()
    {
        if (activated)
        {
            // Unity does not move kinematic bodies in response to added impulses, so with
            // isKinematic set the calls below leave the motion unchanged.
            if (isKinematic)
            {
                GetComponent<Rigidbody>().isKinematic = true;
            }
            else
            {
                GetComponent<Rigidbody>().isKinematic = false;
            }
            // Time.deltaTime is whatever value is in effect when the event fires. For example,
            // localForceImpulse (0, 500, 0) with a deltaTime of 0.02 gives an impulse of (0, 10,
            // 0) along local axes.
            GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localForceImpulse.x, Time.deltaTime * localForceImpulse.y, Time.deltaTime * localForceImpulse.z, ForceMode.Impulse);
            GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalForceImpulse.x, Time.deltaTime * globalForceImpulse.y, Time.deltaTime * globalForceImpulse.z, ForceMode.Impulse);
            GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localTorqueImpulse.x, Time.deltaTime * localTorqueImpulse.y, Time.deltaTime * localTorqueImpulse.z, ForceMode.Impulse);
            GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalTorqueImpulse.x, Time.deltaTime * globalTorqueImpulse.y, Time.deltaTime * globalTorqueImpulse.z, ForceMode.Impulse);

            // Without a timer, activateOnce locks after the first push; with useTimer, locking is
            // left to the expiry in FixedUpdate.
            if (activateOnce && !useTimer)
            {
                activated = false;
                hasBeenActivated = true;
            }
        }
    }
}
