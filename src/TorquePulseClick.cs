/*
 * Gives the attached Rigidbody one sudden spin when the object is clicked. An armed click copies
 * the kinematic and gravity flags onto the body and applies an angular impulse in local or world
 * axes. It may then disarm the component.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class TorquePulseClick : MonoBehaviour
{

    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;
    
    [SerializeField]
    bool torqueClick = true;
    
    [SerializeField]
    ClickSettings clickConfig = new ClickSettings();

    [System.Serializable]
    public class ClickSettings
    {
        public enum TorqueType
        {
            Local,
            Global
        }

        public TorqueType clickTorqueType;

        public float torqueX;

        public float torqueY;

        public float torqueZ;

        public bool killClickOnComplete = true;


    }

    /// <summary>
    /// Unity calls this when the mouse button is pressed over this object's collider.
    /// </summary>
    private void OnMouseDown()
    {

        if (torqueClick == true)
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

            switch (clickConfig.clickTorqueType)
            {


                case ClickSettings.TorqueType.Local:

                    // An angular impulse changes angular velocity at once through the body's
                    // inertia tensor. The same values spin a small light body faster than a large
                    // heavy one.
                    GetComponent<Rigidbody>().AddRelativeTorque(clickConfig.torqueX, clickConfig.torqueY, clickConfig.torqueZ, ForceMode.Impulse);

                    break;

                case ClickSettings.TorqueType.Global:

                    GetComponent<Rigidbody>().AddTorque(clickConfig.torqueX, clickConfig.torqueY, clickConfig.torqueZ, ForceMode.Impulse);

                    break;




            }

            // With the flag set, later clicks skip everything, including the flag updates.
            if (clickConfig.killClickOnComplete == true)

            {

                torqueClick = false;

            }

            }

        }

}
