/*
 * Spins the object a little on every physics step about one chosen local axis, and draws an
 * on-screen toggle that turns the spin on or off.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Rotator : MonoBehaviour {

	public GUISkin guiSkin;
	private Touch[] touches;
	public float rotationAmount = .1f;
	public bool autoRotate = true;
	public float areaWidth;
	public float areaHeight;
	public GUITexture fsTexture;
	
	public Axis whichAxis = Axis.YAxis;
	
	
	/// <summary>
	/// The toggle is drawn only when a skin is assigned, in an area at (1,1) sized areaWidth by
	/// areaHeight, and its result is written straight back into autoRotate, which FixedUpdate
	/// reads.
	/// </summary>
	public virtual void  OnGUI(){
		if(guiSkin != null) {
			GUI.skin = guiSkin;
			
			//Position user
			int xPos = 1;
			int yPos = 1;
			GUILayout.BeginArea(new Rect(xPos, yPos, areaWidth, areaHeight));
			autoRotate = GUILayout.Toggle(autoRotate, "Auto Rotate");
			GUILayout.EndArea();
		}
	}
	
	public virtual void  FixedUpdate(){
		Debug.Log ("ROTATE DAMNIT");
		Quaternion rotation = Quaternion.Euler(0,rotationAmount,0); // default yAxis
		
		if(autoRotate) {
			switch(whichAxis) {
				case Axis.XAxis:
					rotation = Quaternion.Euler(rotationAmount,0,0);
					break;
				case Axis.YAxis:
					rotation = Quaternion.Euler(0,rotationAmount,0);
					break;
				case Axis.ZAxis:
					rotation = Quaternion.Euler(0,0,rotationAmount);
					break;
			}
			// Multiplying on the left applies the step about the parent-space axis; with
			// rotationAmount 0.1, fifty fixed steps add 5 degrees.
			transform.localRotation = rotation * transform.localRotation;
		}
		
	}
}
