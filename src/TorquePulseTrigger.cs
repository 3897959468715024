/*
 * Gives the attached Rigidbody one angular impulse when another collider enters a trigger volume
 * involving this object. Before the spin it copies the kinematic and gravity flags onto the body.
 * The component can then disarm itself so later overlaps are ignored.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class TorquePulseTrigger : MonoBehaviour
{

    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;
    
    [SerializeField]
    bool torqueTrigger = true;
    
    [SerializeField]
    TriggerSettings triggerConfig = new TriggerSettings();

    [System.Serializable]
    public class TriggerSettings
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

        public bool killTriggerOnComplete = true;


    }

    /// <summary>
    /// Unity calls this only when one of the two colliders is a trigger. The overlap adds no
    /// contact force, so the spin comes from this impulse.
    /// </summary>
    private void OnTriggerEnter()
    {
        if (torqueTrigger == true)
        {
            if (isKinematic == true)
            {

                GetComponent<Rigidbody>().isKinematic = true;
            }

            if (isKinematic == false)
            {

                GetComponent<Rigidbody>().isKinematic = false;
            }

            if (useGravity == true)
            {

                GetComponent<Rigidbody>().useGravity = true;
            }

            if (useGravity == false)
            {

                GetComponent<Rigidbody>().useGravity = false;

            }

            switch (triggerConfig.triggerTorqueType)
            {


                case TriggerSettings.TorqueType.Local:

                    // The impulse passes through the body's inertia tensor, so a long thin body
                    // spins faster about its long axis than across it for the same value.
                    GetComponent<Rigidbody>().AddRelativeTorque(triggerConfig.torqueX, triggerConfig.torqueY, triggerConfig.torqueZ, ForceMode.Impulse);

                    break;

                case TriggerSettings.TorqueType.Global:

                    GetComponent<Rigidbody>().AddTorque(triggerConfig.torqueX, triggerConfig.torqueY, triggerConfig.torqueZ, ForceMode.Impulse);

                    break;




            }
            // With the flag set, every later overlap skips the flag updates and the impulse.
            if (triggerConfig.killTriggerOnComplete == true)

            {

                torqueTrigger = false;

            }

            }

        }

}
