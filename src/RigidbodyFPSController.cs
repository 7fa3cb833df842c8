using UnityEngine;

/// <summary>
/// Moves a rigidbody by velocity changes while grounded and applies its own gravity.
/// </summary>
[RequireComponent(typeof (Rigidbody))]
[RequireComponent(typeof (CapsuleCollider))]
public class RigidbodyFPSController : MonoBehaviour {

	private bool grounded = false;

	
	public float speed = 10.0f;
	public float gravity = 10.0f;
	public float maxVelocityChange = 10.0f;
	public bool canJump = true;
	public float jumpHeight = 2.0f;

	void Awake () {
		// Freezing rotation keeps the capsule upright; built-in gravity is off because gravity is
		// added every step below.
		GetComponent<Rigidbody>().freezeRotation = true;
		GetComponent<Rigidbody>().useGravity = false;
		}

	void FixedUpdate () {
		if (grounded) {
			
			// Calculate how fast we should be moving
			Vector3 targetVelocity = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			targetVelocity = transform.TransformDirection(targetVelocity);
			targetVelocity *= speed;
			
			// Apply a force that attempts to reach our target velocity
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			Vector3 velocityChange = (targetVelocity - velocity);
			// Caps each horizontal change per step at maxVelocityChange, so acceleration is
			// limited.
			velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
			velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
			// Vertical velocity is left to gravity and jumping.
			velocityChange.y = 0;
			GetComponent<Rigidbody>().AddForce(velocityChange, ForceMode.VelocityChange);
			
			// Jump
			if (canJump && Input.GetButton("Jump")) {
				GetComponent<Rigidbody>().velocity = new Vector3(velocity.x, CalculateJumpVerticalSpeed(), velocity.z);
				}
			}
			
			// We apply gravity manually for more tuning control
			GetComponent<Rigidbody>().AddForce(new Vector3 (0, -gravity * GetComponent<Rigidbody>().mass, 0));
			
			// Reset each step; OnCollisionStay sets it again while any contact continues, so
			// touching a wall also counts as grounded.
			grounded = false;
		}

	void OnCollisionStay () {
		grounded = true;
		}

	float CalculateJumpVerticalSpeed () {
		// From the jump height and gravity we deduce the upwards speed for the character to reach at the apex.
		return Mathf.Sqrt(2 * jumpHeight * gravity);
		}
}
