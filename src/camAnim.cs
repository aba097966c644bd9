/*
 * Holds a small camera shake pattern: initAnim loads step indices and a size, playAnim saves an
 * origin and restarts at step 0, nthStep reads a step index and wraps to the start, getStep turns
 * an index into an offset, and stopAnim hands back the saved origin.
 */
using UnityEngine; 
using UnityScript.Lang;

[System.Serializable]
public class camAnim : MonoBehaviour {
	
	int[] steps ;
	public int size = 1;	

	public bool isPlaying ;
	public int currentStep ;

	Vector3 origin;

	public virtual void  playAnim(Vector3 ori){
		isPlaying = true;
		currentStep = 0;
		origin = ori;
	}

	public virtual Vector3  stopAnim(){
		isPlaying = false;
		return origin;
	}
	
	// all positions are base off x:0.005;y:0.005;z:0.005
	public virtual Vector3  getStep(int index){
		var thisVec = Vector3.zero;
		// Indices 0 to 7 give eight directions of 0.005*size per axis, and 8 or any other index
		// gives zero; size 2 with index 4 gives (0.01, 0.01, 0).
		switch(index) {
			case 0:{thisVec = new Vector3(0,size*.005f,0);break;}
			case 1:{thisVec = new Vector3(0,size*-.005f,0);break;}
			case 2:{thisVec = new Vector3(size*.005f,0,0);break;}
			case 3:{thisVec = new Vector3(size*-.005f,0,0);break;}
			case 4:{thisVec = new Vector3(size*.005f,size*.005f,0);break;}
			case 5:{thisVec = new Vector3(size*-.005f,size*-.005f,0);break;}
			case 6:{thisVec = new Vector3(size*-.005f,size*.005f,0);break;}
			case 7:{thisVec = new Vector3(size*.005f,size*-.005f,0);break;}
			case 8:{thisVec = new Vector3(0,0,0);break;}
		}
		return thisVec;
	}
	
	public virtual int  nthStep(int index){
		// Only an index equal to Length wraps; it also resets currentStep and returns the first
		// step.
		if(index == steps.Length) {
			currentStep = 0;
			index = 0;
		}
		
		return steps[index];
	}
	
	//custom initiate function
	public virtual camAnim  initAnim(UnityScript.Lang.Array newAnim, int sz){
		// ToBuiltin copies the UnityScript Array into an int array; returning this lets the call
		// be chained.
		steps = (int[])newAnim.ToBuiltin(typeof(int));
		size = sz;
		return this;
	}
}
