/*
 * Makes the attached light's intensity bounce between min and max, stepping by variance once every
 * speed+1 frames.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof(Light))]
public class pulsingLight : MonoBehaviour {
	
	public Light theLight;

	public float min = 1;
	public float max = 2.0f;
	public bool direction = true;
	public int speed = 1;
	public int counter;
	public float variance = .01f;
	
	public virtual void  Start(){
		theLight = (Light)GetComponent(typeof(Light));
	}
	
	public virtual void  Update(){
		// The post-increment compares the old count, so with speed 1 the step fires every second
		// frame.
		if(speed == counter++) {
			if(direction) {
				theLight.intensity += variance;
				// The direction flips only once a bound is reached or passed, so intensity can go
				// past max by up to one variance.
				if(theLight.intensity >= max)
					direction = false;
			}
			else {
				theLight.intensity -= variance;
				if(theLight.intensity <= min)
					direction = true;
			}
			
			counter = 0;
		}
	}
}
