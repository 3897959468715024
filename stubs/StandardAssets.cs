// Small replacements for the Standard Assets classes that the scripts use: only the members they
// call, written from those calls. Not the Standard Assets.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        public bool moveButtonDown;
    }
}

// The scripts only turn these off.
public class FirstPersonCharacter : MonoBehaviour { }

public class FirstPersonHeadBob : MonoBehaviour { }

public class SimpleMouseRotator : MonoBehaviour { }

public static class CrossPlatformInput
{
    public static float GetAxis(string name) => Input.GetAxis(name);

    public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
}

[RequireComponent(typeof(Rigidbody))]
public class PlatformerCharacter2D : MonoBehaviour
{
    public float maxSpeed = 10f;
    public float crouchSpeed = 0.5f;
    public float jumpForce = 400f;

    public void Move(float move, bool crouch, bool jump)
    {
        Rigidbody body = GetComponent<Rigidbody>();
        float speed = move * maxSpeed * (crouch ? crouchSpeed : 1);
        body.velocity = new Vector3(speed, body.velocity.y, body.velocity.z);
        if (jump) body.AddForce(new Vector3(0, jumpForce, 0), ForceMode.Impulse);
    }
}
