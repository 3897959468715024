/*
 * Applies one impulse to the attached Rigidbody when another collider enters a trigger volume
 * involving this object. Before the push it copies the kinematic and gravity flags onto the body.
 * The push runs in local or world axes, and the component can disarm itself after its first push.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class ForcePulseTrigger : MonoBehaviour
{

    [SerializeField]
    bool isKinematic = false;
    
    [SerializeField]
    bool useGravity = true;
    
    /// <summary>
    /// Arms the trigger response. It is cleared after the first push when killTriggerOnComplete is
    /// set.
    /// </summary>
    [SerializeField]
    bool ForceTrigger = true;
    
    [SerializeField]
    TriggerSettings triggerConfig = new TriggerSettings();

    [System.Serializable]
    public class TriggerSettings
    {
        public enum ForceType
        {
            Local,
            Global
        }

        public ForceType triggerForceType;

        public float ForceX;

        public float ForceY;

        public float ForceZ;
        
        public bool killTriggerOnComplete = true;

    }

    /// <summary>
    /// Unity calls this only when at least one of the two colliders is marked as a trigger. Trigger
    /// overlaps produce no collision response, so the push comes from this impulse.
    /// </summary>
    private void OnTriggerEnter()

    {
        if (ForceTrigger == true)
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


            switch (triggerConfig.triggerForceType)
            { 


                case TriggerSettings.ForceType.Local:

                    // Local axes follow the body's rotation. A ForceY impulse on a body lying on
                    // its side pushes it sideways in world terms.
                    GetComponent<Rigidbody>().AddRelativeForce(triggerConfig.ForceX, triggerConfig.ForceY, triggerConfig.ForceZ, ForceMode.Impulse);

                    break;

                case TriggerSettings.ForceType.Global:

                    GetComponent<Rigidbody>().AddForce(triggerConfig.ForceX, triggerConfig.ForceY, triggerConfig.ForceZ, ForceMode.Impulse);

                    break;




            }
            // With the flag set, every later overlap skips the flag updates and the push.
            if (triggerConfig.killTriggerOnComplete == true)
            {

                ForceTrigger = false;

            }


            }

        }

}
