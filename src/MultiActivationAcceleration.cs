/*
 * Applies steady linear and angular acceleration to the attached Rigidbody once a chosen Unity
 * event has fired. Each event callback only sets the activated flag, and only when the event
 * matches activationType and the component is not used up. FixedUpdate does the physics work while
 * that flag is set. With useTimer, FixedUpdate clears the flag after secondsTillDeactivate, and
 * activateOnce then marks the component used so later events only log. Without useTimer,
 * acceleration continues indefinitely once started.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class MultiActivationAcceleration : MonoBehaviour
{

    /// <summary>
    /// Selects the single callback that arms the component. All the other callbacks still run but
    /// ignore their event.
    /// </summary>
    public enum Activation
    {
        Start,
        OnMouseDown,
        OnMouseUp,
        OnMouseUpAsButton,
        OnMouseEnter,
        OnMouseExit,
        OnMouseOver,
        OnCollisionEnter,
        OnCollisionExit,
        OnCollisionStay,
        OnTriggerEnter,
        OnTriggerExit,
        OnTriggerStay
    }


    public bool isKinematic = false;

    /// <summary>
    /// Each vector is multiplied by the step time in FixedUpdate before being passed on. Local
    /// vectors follow the body's rotation, global ones use world axes.
    /// </summary>
    public Vector3 localForceAccel = new Vector3(0, 0, 0);

    public Vector3 globalForceAccel = new Vector3(0, 0, 0);

    public Vector3 localTorqueAccel = new Vector3(0, 0, 0);

    public Vector3 globalTorqueAccel = new Vector3(0, 0, 0);

    public Activation activationType;

    public bool useTimer;

    public float secondsTillDeactivate;

    public bool activateOnce;

    /// <summary>
    /// Set only when a timed run ends with activateOnce. Once it is true, every callback refuses to
    /// re-arm.
    /// </summary>
    bool hasBeenActivated;

    /// <summary>
    /// Switch shared between the event callbacks, which set it, and FixedUpdate, which acts on it
    /// and clears it.
    /// </summary>
    bool activated;

    float timer;

    void Start()
    {
        // Without this load, timer would start at 0, and the first timed step would deactivate at
        // once and Update would log from the start.
        timer = secondsTillDeactivate;
        if (activationType == Activation.Start)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }


    }

    void OnMouseDown()
    {
        if (activationType == Activation.OnMouseDown)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }
    }
    void OnMouseUp()
    {
        if (activationType == Activation.OnMouseUp)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }
    }
    void OnMouseUpAsButton()
    {
        if (activationType == Activation.OnMouseUpAsButton)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }
    }
    void OnMouseEnter()
    {

        if (activationType == Activation.OnMouseEnter)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }

    }
    void OnMouseExit()
    {
        if (activationType == Activation.OnMouseExit)
        {

            if (hasBeenActivated == true)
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
    /// OnMouseOver fires every frame while the pointer stays over the collider, and the Stay
    /// callbacks fire each physics step. They keep setting activated, so a finished timed run
    /// re-arms immediately unless activateOnce has used the component up.
    /// </summary>
    void OnMouseOver()
    {
        if (activationType == Activation.OnMouseOver)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }
    }

    void OnCollisionEnter()
    {
        if (activationType == Activation.OnCollisionEnter)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }

    }
    void OnCollisionExit()
    {
        if (activationType == Activation.OnCollisionExit)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }

    }
    void OnCollisionStay()
    {
        if (activationType == Activation.OnCollisionStay)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }

    }

    void OnTriggerEnter()
    {
        if (activationType == Activation.OnTriggerEnter)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }

    }
    void OnTriggerExit()
    {
        if (activationType == Activation.OnTriggerExit)
        {

            if (hasBeenActivated == true)
            {
                Debug.Log("No More Activations");

            }
            else
            {
                activated = true;
            }
        }

    }
    void OnTriggerStay()
    {

        if (activationType == Activation.OnTriggerStay)
        {

            if (hasBeenActivated == true)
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
        /// Logs the remaining seconds each frame while a countdown is running, that is while timer
        /// is below its full value.
        /// </summary>
        void Update()
    {
        if (timer < secondsTillDeactivate)
        {
            Debug.Log(timer);
        }
    }


    void FixedUpdate()

    {
        if (activated == true)
        {
            if (isKinematic == true)

            {

                GetComponent<Rigidbody>().isKinematic = true;

            }

            else
            {

                GetComponent<Rigidbody>().isKinematic = false;

            }



            // Inside FixedUpdate, Time.deltaTime is the fixed step. With a 0.02 s step and
            // localForceAccel.y of 10, the acceleration passed is 0.2, which changes velocity by
            // 0.004 units per second each step, whatever the mass.
            GetComponent<Rigidbody>().AddRelativeForce(Time.deltaTime * localForceAccel.x, Time.deltaTime * localForceAccel.y, Time.deltaTime * localForceAccel.z, ForceMode.Acceleration);

            GetComponent<Rigidbody>().AddForce(Time.deltaTime * globalForceAccel.x, Time.deltaTime * globalForceAccel.y, Time.deltaTime * globalForceAccel.z, ForceMode.Acceleration);

            GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * localTorqueAccel.x, Time.deltaTime * localTorqueAccel.y, Time.deltaTime * localTorqueAccel.z, ForceMode.Acceleration);

            GetComponent<Rigidbody>().AddTorque(Time.deltaTime * globalTorqueAccel.x, Time.deltaTime * globalTorqueAccel.y, Time.deltaTime * globalTorqueAccel.z, ForceMode.Acceleration);
            // Forces are added before the timer check, so the step that finds the timer expired
            // still accelerates the body once.
            if (useTimer == true)
            {
                // With secondsTillDeactivate 1 and a 0.02 s step, timer nears zero after about 50
                // steps, and the next step resets it and clears activated. A value of 0 or less
                // deactivates on the first step.
                if (timer > 0)
                {
                    timer = timer - Time.deltaTime;
                }
                else
                {
                    timer = secondsTillDeactivate;
                    activated = false;
                    if (activateOnce == true)
                    {
                        hasBeenActivated = true;
                    }

                }

            }


        }

    }

}
