/*
 * Pushes the attached Rigidbody with continuous force and torque once a chosen Unity event fires.
 * Each event handler only sets the activated flag, and only when its event matches activationType
 * and the lock hasBeenActivated is clear. FixedUpdate then applies all four vectors on every
 * physics step while the flag holds. With useTimer, FixedUpdate also counts timer down from
 * secondsTillDeactivate and clears the flag when it runs out; with activateOnce, that expiry sets
 * the lock so later events only log. Update only logs the countdown.
 */
using UnityEngine;

/// <summary>
/// Unity adds a Rigidbody alongside this component, so the GetComponent&lt;Rigidbody&gt;() calls in
/// FixedUpdate have one to act on.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class MultiActivationForce : MonoBehaviour
{
    public bool isKinematic;
    /// <summary>
    /// Each handler below compares its own member against activationType, so only the selected
    /// event has any effect.
    /// </summary>
    public enum Activation { Start, OnMouseDown, OnMouseUp, OnMouseUpAsButton, OnMouseEnter, OnMouseExit, OnMouseOver, OnCollisionEnter, OnCollisionExit, OnCollisionStay, OnTriggerEnter, OnTriggerExit, OnTriggerStay };
    public Activation activationType;
    public bool useTimer;
    public float secondsTillDeactivate;
    /// <summary>
    /// It takes effect only through the timer expiry in FixedUpdate, since that is the only place
    /// hasBeenActivated is set.
    /// </summary>
    public bool activateOnce;

    private bool hasBeenActivated;
    private bool activated;
    /// <summary>
    /// Remaining seconds of the active window; it is reset to secondsTillDeactivate in Start and
    /// after each expiry.
    /// </summary>
    private float timer;

    /// <summary>
    /// Each vector is scaled by Time.deltaTime on every physics step before it is applied; a vector
    /// left at zero adds nothing.
    /// </summary>
    public Vector3 localForceForce = new Vector3(0, 0, 0);
    public Vector3 globalForceForce = new Vector3(0, 0, 0);
    public Vector3 localTorqueForce = new Vector3(0, 0, 0);
    public Vector3 globalTorqueForce = new Vector3(0, 0, 0);

    private void Start()
    {
        // Loaded before any activation so the countdown starts full and Update's below-full check
        // stays silent until FixedUpdate first decrements it.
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
            }
        }
    }

    /// <summary>
    /// Unity calls this on every physics step while contact lasts, so the flag is set again right
    /// after a timer expiry unless activateOnce has already locked it.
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
            }
        }
    }

    void Update()
    {
        // The timer only drops below its full value once FixedUpdate starts counting, so this logs
        // the remaining seconds each frame during a countdown; with secondsTillDeactivate at zero
        // it never logs.
        if(timer < secondsTillDeactivate)
        {
            Debug.Log(timer);
        }
    }

    private void FixedUpdate()
    {
        if (activated)
        {
            // Unity does not move kinematic bodies in response to added force or torque, so with
            // isKinematic set the calls below leave the motion unchanged.
            if(isKinematic)
            {
                GetComponent<Rigidbody>().isKinematic = true;
            }
            else
            {
                GetComponent<Rigidbody>().isKinematic = false;
            }
            // Inside FixedUpdate, Time.deltaTime is the fixed step. For example, localForceForce
            // (0, 100, 0) with a 0.02 s step adds a relative force of (0, 2, 0) on each step.
            GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localForceForce.x, Time.deltaTime * localForceForce.y, Time.deltaTime * localForceForce.z, ForceMode.Force);
            GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalForceForce.x, Time.deltaTime * globalForceForce.y, Time.deltaTime * globalForceForce.z, ForceMode.Force);
            GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localTorqueForce.x, Time.deltaTime * localTorqueForce.y, Time.deltaTime * localTorqueForce.z, ForceMode.Force);
            GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalTorqueForce.x, Time.deltaTime * globalTorqueForce.y, Time.deltaTime * globalTorqueForce.z, ForceMode.Force);

            // Without useTimer the flag is never cleared, so the force keeps being applied on
            // every step.
            if (useTimer)
            {
                // For example, secondsTillDeactivate 1 with a 0.02 s step takes about 50
                // decrements to reach zero or below; the following step resets the timer and
                // deactivates.
                if (timer > 0f)
                {
                    timer -= Time.deltaTime;
                }
                else
                {
                    timer = secondsTillDeactivate;
                    activated = false;
                    if (activateOnce)
                    {
                        hasBeenActivated = true;
                    }
                }
            }
        }
    }
}
