/*
 * Forwards each trigger entry on this object to the game manager's framework, passing the collider
 * and this object; the other collision callbacks do nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class collisionDetection : MonoBehaviour {

    public collisionDetection() { 
    
    }

	public virtual void  OnControllerColliderHit ( ControllerColliderHit hit   ){
		
	}
	
	//TRIGGER | NOT RIGID BODY
	public virtual void  OnTriggerEnter ( Collider hit   ){
		// gameManager.Get() must return a manager with gFramework set before any trigger fires.
		gameManager.Get().gFramework.TriggerEnter(hit,this.gameObject);
	}
	
	public virtual void  OnTriggerExit ( Collider hit   ){
		
	}
	
	public virtual void  OnTriggerStay ( Collider hit   ){
		
	}

	//RIGID BODY | COLLISION
	
	public virtual void  OnCollisionEnter ( Collision hit   ){
		
	}
	
	public virtual void  OnCollisionExit ( Collision hit   ){
		
	}
	
	public virtual void  OnCollisionStay ( Collision hit   ){
		
	}
}
