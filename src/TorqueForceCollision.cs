/*
 * Spins the attached Rigidbody with a continuous torque on every physics step while
 * torqueCollision is set, in local or world axes. The collision callback only copies the gravity
 * and kinematic flags onto the body. It neither starts nor stops the torque, which runs from the
 * first physics step.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class TorqueForceCollision : MonoBehaviour
{
    [SerializeField]
    bool isKinematic = false;

    [SerializeField]
    bool useGravity = true;

    [SerializeField]
    bool torqueCollision = true;

    [SerializeField]
    CollisionTorque collisionConfig = new CollisionTorque();

    [System.Serializable]
    public class CollisionTorque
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

    }

    /// <summary>
    /// Writes the two body flags again at the start of each contact. Nothing about the contact is
    /// read.
    /// </summary>
    private void OnCollisionEnter()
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
        if (torqueCollision == true)
        {

            switch (collisionConfig.collisionTorqueType)
            {



                case CollisionTorque.TorqueType.Local:

                    // The torque is scaled by the step time and then passed in the default Force
                    // mode, which integrates over the step again. With torqueX 50 and a 0.02 s
                    // step, the value passed is 1.
                    GetComponent<Rigidbody>().AddRelativeTorque(Time.deltaTime * collisionConfig.torqueX, Time.deltaTime * collisionConfig.torqueY, Time.deltaTime * collisionConfig.torqueZ);

                    break;

                case CollisionTorque.TorqueType.Global:

                    GetComponent<Rigidbody>().AddTorque(Time.deltaTime * collisionConfig.torqueX, Time.deltaTime * collisionConfig.torqueY, Time.deltaTime * collisionConfig.torqueZ);

                    break;




            }

        }
    }

}
