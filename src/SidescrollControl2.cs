using System;
using UnityEngine;

/// <summary>
/// Moves a CharacterController sideways at forwardSpeed times magnitude, with jumping and gravity.
/// It needs a CharacterController on the same object.
/// </summary>
[System.Serializable]
public class SidescrollControl2 : MonoBehaviour {
	public float forwardSpeed = 4;
	public float jumpSpeed = 16;
	public float inAirMultiplier = .25f; // Limiting in air control.	
	public Vector3 velocity = Vector3.zero;
    public float magnitude = 0;

	Transform thisTransform;
	CharacterController character; // The CharacterController component
	bool canJump = true; // Can the character jump?
	bool jump = false; // Has jump been pressed?
	
	public virtual void  Start(){
		// Get the transform and character controller components.
		thisTransform = (Transform)GetComponent(typeof(Transform));
		character = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	/// <summary>
	/// The jump flag is consumed only while grounded, so a press made in the air stays queued until
	/// landing.
	/// </summary>
	public virtual void  Jump(){
		// Called by another script,
		// This is how we get input from the Mobile Controls:
		// e.g.: other.SendMessage("Jump");
		jump = true;
	}

    /// <summary>
    /// magnitude scales forwardSpeed. For example, 0.5 with the default 4 gives 2 units a second; a
    /// negative value moves left.
    /// </summary>
    public virtual void setVelocity(float mag) {
        magnitude = mag;
    }

	
	public virtual void  Update(){
		// Create a vector to store our velocity.
		Vector3 direction = Vector3.zero;

        // Calculate how fast we should be moving.
        direction = Vector3.right * forwardSpeed * magnitude;

		// Check to see if the character is standing on something, 
		// like the floor.
		if(character.isGrounded) {
			canJump = true; // Allow the character to jump.

			// Stop player from jumping more than once at a time.
			if(canJump && jump) {
				canJump = false;
			}

			if(jump) {
				//jump! update our velocity to jump.
				velocity = character.velocity;
				velocity.y = jumpSpeed;
				jump = false;
			}
		}
		else {
			// Apply gravity.
			velocity.y += Physics.gravity.y * Time.deltaTime;
			
			// Limit in-air control.
			direction.x *= inAirMultiplier;
		}		

		// Apply our velocity.
		direction += velocity;				
		
		// Apply gravity.
		direction += Physics.gravity;		

		// Move the character.
		direction *= Time.deltaTime;		
		// Everything is scaled by deltaTime just before the move, so velocity and gravity above
		// are in units per second.
		character.Move(direction);

		// Reset velocity if we're on the ground, 
		// so it doesn't continue increasing.
		if(character.isGrounded) {
			// Clearing velocity on the ground stops fall speed from building up and carrying into
			// the next jump.
			velocity = Vector3.zero;  
		}
	}
}
