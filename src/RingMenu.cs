using System;
using UnityEngine;

[System.Serializable]
public class RingMenu : MonoBehaviour {

	// Use this for initialization
	public virtual void  Start(){
		
	}
	
	// Update is called once per frame
	public virtual void  Update(){
		
	}
}
