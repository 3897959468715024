/*
 * Applies one impulse to the attached Rigidbody when the component starts, after copying the
 * kinematic and gravity flags onto it. The push runs along the body's own axes or the world axes,
 * following the Inspector setting.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class ForcePulseStart : MonoBehaviour
{

    [SerializeField]
    bool isKinematic = false;
    
    [SerializeField]
    bool useGravity = true;

    /// <summary>
    /// When this is false in the Inspector, Start leaves the body untouched, without even the flag
    /// updates.
    /// </summary>
    [SerializeField]
    bool forceStart = true;

    [SerializeField]
    StartSettings startConfig = new StartSettings();

    [System.Serializable]
    public class StartSettings
    {
        public enum ForceType
        {
            Local,
            Global
        }

        public ForceType startForceType;

        public float forceX;

        public float forceY;

        public float forceZ;
        
        public bool killStartOnComplete = true;

    }

    // Use this for initialization
    void Start()
    {
        // Unity runs Start once per component instance, before its first frame update, so this
        // block executes at most once.
        if (forceStart == true)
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

            switch (startConfig.startForceType)
            {



                case StartSettings.ForceType.Local:

                    GetComponent<Rigidbody>().AddRelativeForce(startConfig.forceX, startConfig.forceY, startConfig.forceZ, ForceMode.Impulse);

                    break;

                case StartSettings.ForceType.Global:

                    // Global uses world axes whatever the body's rotation. An impulse of (0, 10,
                    // 0) on a body of mass 4 adds 2.5 units per second straight up.
                    GetComponent<Rigidbody>().AddForce(startConfig.forceX, startConfig.forceY, startConfig.forceZ, ForceMode.Impulse);

                    break;




            }

            if (startConfig.killStartOnComplete == true)
            {

                forceStart = false;

            }

         }

    }


}
