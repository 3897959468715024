using UnityEngine;

[RequireComponent(typeof (PlatformerCharacter2D))]
public class Platformer2DUserControl : MonoBehaviour
{
    /// <summary>
    /// Jump is latched in Update and cleared in FixedUpdate.
    /// </summary>
    private PlatformerCharacter2D character;
    private bool jump;

    private void Awake()
    {
        character = GetComponent<PlatformerCharacter2D>();
    }

    private void Update()
    {
        // Read the jump input in Update so button presses aren't missed.
        if (CrossPlatformInput.GetButtonDown("Jump"))
        {
            jump = true;
        }
    }

    private void FixedUpdate()
    {
        // Read the inputs.
        bool crouch = Input.GetKey(KeyCode.LeftControl);
        float h = CrossPlatformInput.GetAxis("Horizontal");
        // Pass all parameters to the character control script.
        character.Move(h, crouch, jump);
        // Clearing after Move makes one press give one jump, even across several Update frames.
        jump = false;
    }
}
