/*
 * Spins the attached Rigidbody with a continuous torque every physics step while torqueTrigger is
 * set, in local or world axes. Entering a trigger only writes the gravity and kinematic flags onto
 * the body again. The torque does not wait for that event.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class TorqueForceTrigger : MonoBehaviour
{
    
    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;

    [SerializeField]
    bool torqueTrigger = true;

    [SerializeField]
    TriggerTorque triggerConfig = new TriggerTorque();

    [System.Serializable]
    public class TriggerTorque
    {
        public enum TorqueType
        {
            Local,
            Global
        }

        public TorqueType triggerTorqueType;

        public float torqueX;

        public float torqueY;

        public float torqueZ;

    }

    /// <summary>
    /// Unity calls this only when one of the two colliders is a trigger. Nothing about the other
    /// collider is read.
    /// </summary>
    private void OnTriggerEnter()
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

        if (torqueTrigger == true)
        {

            switch (triggerConfig.triggerTorqueType)
            {


                case TriggerTorque.TorqueType.Local:

                    GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * triggerConfig.torqueX, Time.deltaTime * triggerConfig.torqueY, Time.deltaTime * triggerConfig.torqueZ);

                    break;

                case TriggerTorque.TorqueType.Global:

                    // Global turns about world axes whatever the body's rotation. Values are
                    // scaled by the step time and passed in Force mode, so torqueZ 25 at a 0.02 s
                    // step passes 0.5.
                    GetComponent<Rigidbody>().AddTorque(Time.deltaTime * triggerConfig.torqueX, Time.deltaTime * triggerConfig.torqueY, Time.deltaTime * triggerConfig.torqueZ);

                    break;




            }

        }
        
        }
    
    }
