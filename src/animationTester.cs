/*
 * Drives one named clip on the attached Animation component for testing: sets the wrap mode from
 * the loop flag, replays the clip in once mode, lets Space play it and Left Shift stop or resume
 * playback, and copies the speed field onto the clip.
 */
using System; 
using UnityEngine;

[RequireComponent(typeof(Animation))]
[System.Serializable]
public class animationTester : MonoBehaviour {
	public Animation animRef;
	public string whichAnimation="001";
	public float speed;
	public bool loop;

	public bool play;

	public virtual void Awake () {
		animRef = GetComponent(typeof(Animation)) as Animation;
		if(animRef == null) {
			Debug.LogError("No Object of Type \""+typeof(Animation)+"\" was found.");
		}
		// speed starts from the clip's own value, so Update writes back only after the field is
		// changed.
		speed = animRef[whichAnimation].speed;
	}

	public virtual void Update () {
		int i = 0;
		int length  = animRef.GetClipCount();
		if(!loop) {
			animRef.wrapMode = WrapMode.Loop;
		}
		else {
			animRef.wrapMode = WrapMode.Once;
		}

		// In once mode the clip is crossfaded a single time, and play is cleared when it stops, so
		// it starts again on the next frame.
		if(!play && animRef.wrapMode == WrapMode.Once) {
			animRef.CrossFade(whichAnimation);
			play = true;
		}

		if(animRef.wrapMode == WrapMode.Once && !animRef.isPlaying) {
			play = false;
		}

		for (i = 0; i < length; i++) {
			if (Input.GetKeyDown(KeyCode.Space)) {
				animRef.Play(whichAnimation);
			}
			if (Input.GetKeyDown(KeyCode.LeftShift)) {
				if(animRef.isPlaying) {
					animRef.Stop();
				}
				else {
					animRef.Play();
				}
				break;
			}
		}

		if(speed != animRef[whichAnimation].speed) {
			animRef[whichAnimation].speed = speed;
		}
	}
}
