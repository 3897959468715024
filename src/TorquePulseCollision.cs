/*
 * Gives the attached Rigidbody one angular impulse at the start of a contact with another
 * collider. It first copies the kinematic and gravity flags onto the body and applies the spin
 * about local or world axes. It can then disarm itself so later contacts are ignored.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class TorquePulseCollision : MonoBehaviour
{
    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;

    [SerializeField]
    bool torqueCollision = true;

    [SerializeField]
    CollisionSettings collisionConfig = new CollisionSettings();

    [System.Serializable]
    public class CollisionSettings
    {
        public enum TorqueType
        {
            Local,
            Global
        }

        public TorqueType collisionTorqueType;

        public float torqueX;

        public float torqueY;

        public float torqueZ;

        public bool killCollisionOnComplete = true;

    }

    /// <summary>
    /// Runs once per new contact. When killCollisionOnComplete is false, each new contact adds
    /// another impulse on top of the current angular velocity.
    /// </summary>
    private void OnCollisionEnter()
    {
        if (torqueCollision == true)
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

            switch (collisionConfig.collisionTorqueType)
            {


                case CollisionSettings.TorqueType.Local:

                    // Local turns about the body's own axes, so a torqueY impulse always spins it
                    // about its current up direction.
                    GetComponent<Rigidbody>().AddRelativeTorque(collisionConfig.torqueX, collisionConfig.torqueY, collisionConfig.torqueZ, ForceMode.Impulse);

                    break;

                case CollisionSettings.TorqueType.Global:

                    GetComponent<Rigidbody>().AddTorque(collisionConfig.torqueX, collisionConfig.torqueY, collisionConfig.torqueZ, ForceMode.Impulse);

                    break;




            }
            // Clearing torqueCollision makes every later contact skip the flags and the impulse.
            if (collisionConfig.killCollisionOnComplete == true)

            {

                torqueCollision = false;

            }

            }

        }

}
