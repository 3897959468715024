/*
 * Gives the attached Rigidbody one impulse when it starts touching another collider, along its own
 * or the world axes as chosen in the Inspector. Before the push it copies the kinematic and
 * gravity flags onto the body. Afterwards it can disarm itself so that later contacts are ignored.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class ForcePulseCollision : MonoBehaviour
{

    [SerializeField]
    bool isKinematic = false;
    
    [SerializeField]
    bool useGravity = true;

    [SerializeField]
    bool forceCollision = true;

    [SerializeField]
    CollisionSettings collisionConfig = new CollisionSettings();

    [System.Serializable]
    public class CollisionSettings
    {
        public enum ForceType
        {
            Local,
            Global
        }

        public ForceType collisionForceType;

        public float forceX;

        public float forceY;

        public float forceZ;
        
        public bool killCollisionOnComplete = true;

    }

    /// <summary>
    /// Unity calls this once at the start of each contact with another collider. The parameterless
    /// form means no contact details are read.
    /// </summary>
    private void OnCollisionEnter()
    {
        if (forceCollision == true)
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

            switch (collisionConfig.collisionForceType)
            {

                case CollisionSettings.ForceType.Local:

                    // Local pushes along the body's rotated axes. With the object turned 90
                    // degrees about Y, a forceX impulse moves it along world minus Z.
                    GetComponent<Rigidbody>().AddRelativeForce(collisionConfig.forceX, collisionConfig.forceY, collisionConfig.forceZ, ForceMode.Impulse);

                    break;

                case CollisionSettings.ForceType.Global:

                    GetComponent<Rigidbody>().AddForce(collisionConfig.forceX, collisionConfig.forceY, collisionConfig.forceZ, ForceMode.Impulse);

                    break;




            }

            // When set, the first handled contact clears forceCollision. Each later contact then
            // skips the whole block, including the flag updates.
            if (collisionConfig.killCollisionOnComplete == true)
            {

                forceCollision = false;

            }


            }

        }

}
