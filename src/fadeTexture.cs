/*
 * Draws a texture over the whole screen while its alpha changes over a set time; fadeIn takes
 * alpha from 1 to 0 and fadeOut from 0 to 1. Either call starts the timer, and Update then waits
 * out the duration and either sets faded or destroys the object.
 */
using UnityEngine; 
using System.Collections; 

[System.Serializable]
public class fadeTexture : MonoBehaviour {
	public Texture2D theTexture; 
	private bool initiated = false; 
	public bool faded = false; 
	private bool fadeInOut = false; 
	private bool returnOrDestroy = false; 
	private float StartTime;
	private float duration;

    public fadeTexture() { }

	/// <summary>
	/// Only logs every half second until fadeIn or fadeOut sets initiated.
	/// </summary>
	public virtual IEnumerator  Start (){
		Debug.Log ("Instantiated Fader");
		while(!initiated) {
			Debug.Log ("Waiting Fader..");
			yield return new WaitForSeconds(.5f);
		}
		Debug.Log ("Initiated Fader Object");
	}
	
	public virtual void  OnGUI (){
		GUI.color = Color.white;
		if(fadeInOut) {
			// Lerp clamps its fraction, so alpha holds at the end value after duration; with
			// duration 2, one second in gives 0.5.
			float tempVal = Mathf.Lerp(1, 0, ((Time.time-StartTime)/duration));
			Color tempColor = GUI.color;
			tempColor.a = tempVal;
			GUI.color = tempColor;
		}
		else {
			float tempVal = Mathf.Lerp(0, 1, ((Time.time-StartTime)/duration));
			Color tempColor = GUI.color;
			tempColor.a = tempVal;
			GUI.color = tempColor;
		}
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
	}
	
	public virtual  void  fadeOut ( float length ,   bool rod   ){
		StartTime = Time.time;
		initiated = true;
		fadeInOut = false;
		duration = length;
		returnOrDestroy = rod;
	}
	
	public virtual  void  fadeIn ( float length ,   bool rod   ){
		StartTime = Time.time;
		initiated = true;
		fadeInOut = true;
		duration = length;
		returnOrDestroy = rod;
	}
	
	public virtual  void  destroy (){
		Debug.Log("Destoryed Fader");
		Destroy(gameObject);
	}
	
	public virtual void  Update () {
		// Until a fade call sets initiated, nothing ends; when the time is up, rod true keeps the
		// object and sets faded, and rod false destroys it.
		if(initiated && Time.time - StartTime >= duration) {
			if(returnOrDestroy)
				faded = true;
			else
				destroy();
		}
	}
}
