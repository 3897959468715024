/*
 * Sets the attached Rigidbody's gravity and kinematic flags once at start. It then spins the body
 * with a continuous torque every physics step while torqueStart is set. Local mode turns the body
 * about its own axes, Global about world axes.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class TorqueForceStart : MonoBehaviour
{

    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;

    [SerializeField]
    bool torqueStart = true;

    [SerializeField]
    StartTorque startConfig = new StartTorque();

    [System.Serializable]
    public class StartTorque
    {
        public enum TorqueType
        {
            Local,
            Global
        }

        public TorqueType startTorqueType;

        public float torqueX;

        public float torqueY;

        public float torqueZ;

    }


    /// <summary>
    /// Start runs before the component's first FixedUpdate, so the flags are in place before any
    /// torque is added.
    /// </summary>
    private void Start()
    {
        if (useGravity == true)
        {
            GetComponent<Rigidbody>().useGravity = true;
        }

        if (useGravity == false)
        {
            GetComponent<Rigidbody>().useGravity = false;
        }

        if (isKinematic == true)
        {
            GetComponent<Rigidbody>().isKinematic = true;
        }

        if (isKinematic == false)
        {
            GetComponent<Rigidbody>().isKinematic = false;
        }
    }
    private void FixedUpdate()
    {

        if (torqueStart == true)
        {
            switch (startConfig.startTorqueType)
            {



                case StartTorque.TorqueType.Local:

                    // Multiplying by the step time makes the spin-up rate depend on the fixed step
                    // length. torqueY 10 at a 0.02 s step passes 0.2 each step.
                    GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * startConfig.torqueX, Time.deltaTime * startConfig.torqueY, Time.deltaTime * startConfig.torqueZ);

                    break;

                case StartTorque.TorqueType.Global:

                    GetComponent<Rigidbody>().AddTorque(Time.deltaTime * startConfig.torqueX, Time.deltaTime * startConfig.torqueY, Time.deltaTime * startConfig.torqueZ);

                    break;




            }



            }

        }

}
