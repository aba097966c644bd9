/*
 * Eases the camera's field of view toward minZoom or maxZoom after Zoom is called, and stops once
 * it reaches that bound.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SmoothZoomFollowCamera : MonoBehaviour {
	public Transform target;
	
	public float smoothTime = .3f;
	
	public float xOffset = 0;
	public float yOffset = .5f;
	public float zOffset = 4;
	
	public int minZoom = 23;
	public int maxZoom = 50;

	Transform thisTransform;
	Vector2 velocity;
	[HideInInspector]
	public bool zoom = true;
	[HideInInspector]
	public float sec = .5f;
	[HideInInspector]
	public bool inOrOut;
	public float smooth = 1;

	public virtual void Start () {
		thisTransform = transform;
	}
	
	/// <summary>
	/// inOut true zooms in toward minZoom and false zooms out toward maxZoom; secs scales how fast.
	/// </summary>
	public virtual void Zoom (bool inOut,float secs) {
		zoom = true;
		sec = secs;
		inOrOut = inOut;
	}
	
	public virtual void Update () {
		// A timeScale of 0 halts the zoom where it is.
		if(zoom && Time.timeScale > 0) {
			// Lerp only closes part of the gap each frame, so a 0.01 margin snaps the view to the
			// bound and clears zoom.
			if(camera.fieldOfView <= minZoom+.01f && inOrOut) {
				camera.fieldOfView = minZoom;
				zoom = false;
			}
			else if(camera.fieldOfView >= maxZoom-.01f && !inOrOut) {
				camera.fieldOfView = maxZoom;
				zoom = false;
			}
			else {
				if(inOrOut) {
					// Each frame closes deltaTime/sec*smooth of the gap: at 60 fps with sec 0.5
					// and smooth 1, about 3.3 percent.
					camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, minZoom,(Time.deltaTime/sec)*smooth);
				}
				else {
					camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, maxZoom,(Time.deltaTime/sec)*smooth);
				}
			}
		}
	}
}
