/*
 * Gives the attached Rigidbody one sudden push when the object is clicked. The push vector and its
 * axes come from a nested settings object edited in the Inspector. Each armed click copies the
 * kinematic and gravity flags onto the body, applies the impulse and may then disarm the
 * component.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class ForcePulseClick : MonoBehaviour
{

    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;
    
    /// <summary>
    /// Arms the click handler. It is cleared after the first push when killClickOnComplete is set,
    /// so later clicks do nothing at all.
    /// </summary>
    [SerializeField]
    bool forceClick = true;
    
    [SerializeField]
    ClickSettings clickConfig = new ClickSettings();

    [System.Serializable]
    public class ClickSettings
    {
        public enum ForceType
        {
            Local,
            Global
        }

        public ForceType clickForceType;

        public float forceX;

        public float forceY;

        public float forceZ;
        
        public bool killClickOnComplete = true;

    }

    /// <summary>
    /// Unity calls this when the mouse button is pressed over this object's collider. The body
    /// flags are written again on every armed click.
    /// </summary>
    private void OnMouseDown()
    {

        if (forceClick == true)
        {

            if (isKinematic == true)

            {

                GetComponent<Rigidbody>().isKinematic = true;

            }

            else
            {

                GetComponent<Rigidbody>().isKinematic = false;

            }

            if (useGravity == true)

            {

                GetComponent<Rigidbody>().useGravity = true;

            }

            else
            {

                GetComponent<Rigidbody>().useGravity = false;

            }




            switch (clickConfig.clickForceType)
            {


                case ClickSettings.ForceType.Local:

                    // An impulse changes velocity at once by force divided by mass. forceY 5 on a
                    // body of mass 2 adds 2.5 units per second upward, measured along the object's
                    // own axes here.
                    GetComponent<Rigidbody>().AddRelativeForce(clickConfig.forceX, clickConfig.forceY, clickConfig.forceZ, ForceMode.Impulse);

                    break;

                case ClickSettings.ForceType.Global:

                    GetComponent<Rigidbody>().AddForce(clickConfig.forceX, clickConfig.forceY, clickConfig.forceZ, ForceMode.Impulse);

                    break;




            }

            if (clickConfig.killClickOnComplete == true)

            {

                forceClick = false;

            }



            }

        }

}
