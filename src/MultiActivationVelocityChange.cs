/*
 * Changes the attached Rigidbody's velocity and spin directly, ignoring its mass, when a chosen
 * Unity event fires. Each event handler checks that its event matches activationType and that the
 * lock hasBeenActivated is clear; if so, it sets activated and calls VCForce at once. VCForce
 * locks itself after one change when activateOnce is set without useTimer. With useTimer,
 * FixedUpdate counts timer down after activation and clears activated at zero, setting the lock if
 * activateOnce is on. Update logs the countdown.
 */
using UnityEngine;

/// <summary>
/// Unity adds a Rigidbody alongside this component, so VCForce has one to act on.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class MultiActivationVelocityChange : MonoBehaviour
{
    public bool isKinematic;
    public enum Activation { Start, OnMouseDown, OnMouseUp, OnMouseUpAsButton, OnMouseEnter, OnMouseExit, OnMouseOver, OnCollisionEnter, OnCollisionExit, OnCollisionStay, OnTriggerEnter, OnTriggerExit, OnTriggerStay };
    public Activation activationType;
    public bool useTimer;
    public float secondsTillDeactivate;
    /// <summary>
    /// Sets the lock either right after VCForce, when there is no timer, or at timer expiry in
    /// FixedUpdate.
    /// </summary>
    public bool activateOnce;

    private bool hasBeenActivated;
    private bool activated;
    private float timer;

    /// <summary>
    /// Each vector is scaled by Time.deltaTime at the moment of the event; VelocityChange applies
    /// the result regardless of the body's mass.
    /// </summary>
    public Vector3 localForceVC = new Vector3(0, 0, 0);
    public Vector3 globalForceVC = new Vector3(0, 0, 0);
    public Vector3 localTorqueVC = new Vector3(0, 0, 0);
    public Vector3 globalTorqueVC = new Vector3(0, 0, 0);

    private void Start()
    {
        // Loaded before any activation so the countdown starts full and Update stays silent until
        // FixedUpdate first decrements it.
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
                // The flag must be set first, because VCForce returns without acting while
                // activated is false.
                VCForce();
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
                VCForce();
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
                VCForce();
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
                VCForce();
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
                VCForce();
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
                VCForce();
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
                VCForce();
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
                VCForce();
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
                VCForce();
            }
        }
    }

    /// <summary>
    /// Unity calls this on every physics step while contact lasts, so velocity is changed on each
    /// of those steps until the lock is set.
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
                VCForce();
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
                VCForce();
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
                VCForce();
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
                VCForce();
            }
        }
    }

    void Update()
    {
        // Logs the remaining seconds each frame during a countdown; with secondsTillDeactivate at
        // zero it never logs.
        if (timer < secondsTillDeactivate)
        {
            Debug.Log(timer);
        }
    }

    private void FixedUpdate()
    {
        // During the countdown, activated stays true and further matching events still call
        // VCForce, because the lock is set only after expiry.
        if (activated && useTimer)
        {
            if (timer > 0f)
            {
                timer -= Time.deltaTime;
            }
            else
            {
                // For example, secondsTillDeactivate 0.5 with a 0.02 s step reaches zero or below
                // after about 25 decrements; this branch then resets the timer for the next
                // activation.
                timer = secondsTillDeactivate;
                activated = false;
                if (activateOnce)
                {
                    hasBeenActivated = true;
                }
            }
        }
    }

    /// <summary>
    /// Applies all four vectors in one call as immediate velocity and angular velocity changes.
    /// </summary>
    private void VCForce ()
    {
        if (activated)
        {
            // Unity does not move kinematic bodies in response to added force, so with isKinematic
            // set the changes below leave the motion unchanged.
            if (isKinematic)
            {
                GetComponent<Rigidbody>().isKinematic = true;
            }
            else
            {
                GetComponent<Rigidbody>().isKinematic = false;
            }
            // For example, localForceVC (0, 50, 0) with a deltaTime of 0.02 raises the velocity by
            // 1 along local up, whatever the mass.
            GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localForceVC.x, Time.deltaTime * localForceVC.y, Time.deltaTime * localForceVC.z, ForceMode.VelocityChange);
            GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalForceVC.x, Time.deltaTime * globalForceVC.y, Time.deltaTime * globalForceVC.z, ForceMode.VelocityChange);
            GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localTorqueVC.x, Time.deltaTime * localTorqueVC.y, Time.deltaTime * localTorqueVC.z, ForceMode.VelocityChange);
            GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalTorqueVC.x, Time.deltaTime * globalTorqueVC.y, Time.deltaTime * globalTorqueVC.z, ForceMode.VelocityChange);

            // Without a timer, activateOnce locks after the first change; with useTimer, locking
            // is left to FixedUpdate.
            if (activateOnce && !useTimer)
            {
                activated = false;
                hasBeenActivated = true;
            }
        }
    }
}
