using UnityEngine;

/// <summary>
/// Pushes loose physics bodies the character controller walks into.
/// </summary>
public class CharacterPush : MonoBehaviour
{

    public float pushPower = 2.0F;


    public bool canPush = true;


    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (canPush)
        {
            Rigidbody body = hit.collider.attachedRigidbody;

            // A surface the controller can stand on is ground under it, not something to push.
            if (body == null || body.isKinematic || Vector3.Angle(hit.normal, Vector3.up) <= hit.controller.slopeLimit)
            {
                return;
            }

            // Only the horizontal movement is kept, with a fixed -0.1 downward component.
            Vector3 pushDir = new Vector3(hit.moveDirection.x, -0.1f, hit.moveDirection.z);
            body.velocity = pushDir * pushPower;

        }

    }
}
