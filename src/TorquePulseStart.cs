/*
 * Gives the attached Rigidbody one angular impulse when the component starts. It first copies the
 * kinematic and gravity flags onto the body. The spin is about the body's own axes or the world
 * axes, as chosen in the Inspector.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class TorquePulseStart : MonoBehaviour
{
    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;
    
    /// <summary>
    /// When this is false in the Inspector, Start does nothing to the body.
    /// </summary>
    [SerializeField]
    bool torqueStart = true;
    
    [SerializeField]
    StartSettings startConfig = new StartSettings();

    [System.Serializable]
    public class StartSettings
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

        public bool killStartOnComplete = true;

    }

    // Use this for initialization
    void Start()
    {
        // Unity runs Start once per component instance, so at most one impulse is ever applied
        // here.
        if (torqueStart == true)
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


            switch (startConfig.startTorqueType)
            {



                case StartSettings.TorqueType.Local:

                    GetComponent<Rigidbody>().AddRelativeTorque(startConfig.torqueX, startConfig.torqueY, startConfig.torqueZ, ForceMode.Impulse);

                    break;

                case StartSettings.TorqueType.Global:

                    // Global axes ignore the body's rotation. A torqueY impulse turns it about
                    // world up even if the body lies on its side.
                    GetComponent<Rigidbody>().AddTorque(startConfig.torqueX, startConfig.torqueY, startConfig.torqueZ, ForceMode.Impulse);

                    break;




            }

            if (startConfig.killStartOnComplete == true)

            {

                torqueStart = false;

            }

        }

    }


}
