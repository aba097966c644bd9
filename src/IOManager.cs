using UnityEngine;

[System.Serializable]
public enum inputType{ ButtonUI, AnalogUI, Keyboard, Gyro, Accel }

[System.Serializable]
public class inputObject{
	public inputType iType;
	public GameObject referenceObject;//used for UI,
	public KeyCode referenceKey;//used for Keyboard input
	public inputObject(inputType type, GameObject refObj){
		iType = type;
		referenceObject = refObj;
	}
	public inputObject(inputType type, KeyCode refKey){
		iType = type;
		referenceKey = refKey;
	}
}
//command object is always on/off state.
[System.Serializable]
public class commandObject{
	public inputObject[] command;
	public float timeTo;//time required to press button
	public float timeFrom;//time required to press button
	public float timedAt;
	public bool state;
	public bool happening;
	public commandObject(inputObject[] iO, float tA, float tF, bool uD){
		command = iO;
		timeTo = tA;
		timeFrom = tF;
		state = uD;
	}
}

[System.Serializable]
public class commandQue{
	public commandObject[] commands;
	public commandQue(commandObject[] cO){
		commands = cO;
	}
}

[System.Serializable] public class IOManager : MonoBehaviour {
	public GameObject[] inputsList; //list of all controls that can be processed, the key input list is always at the end
	public virtual void initInputs () {
		// The last entry of inputsList must carry a keyInputList; every other entry is taken as an
		// on-screen button.
		keyInputList keyList = inputsList[inputsList.Length-1].GetComponent(typeof(keyInputList)) as keyInputList;//special case, list is always at the end
		// Example: 5 entries with 4 keys in the list gives 4 buttons plus 4 keys, 8 slots.
		inputObject[] tempList = new inputObject[inputsList.Length - 1 + keyList.inputs.Length]; 
		for(int i=0;i<tempList.Length;i++){
			if(i<inputsList.Length-1){
				tempList[i] = new inputObject(inputType.ButtonUI, inputsList[i]);//special case, the key input list is at the index -1
			}else{
				// Only set while still 0, so the first key slot index is kept; with no buttons
				// that index is 0 and stays unset.
				if(gameManager.Get().seperator==0)gameManager.Get().seperator = i;//set seperator position
				// Maps slot i back to key index 0 onward, e.g. slot 4 with 5 entries reads key 0.
				tempList[i] = new inputObject(inputType.Keyboard, keyList.inputs[i-inputsList.Length+1]);
			}
		}
		gameManager.Get().initiateInputs(tempList);
	}
	/// <summary>
	/// Releasing is routed through the same lookup as pressing, with state false.
	/// </summary>
	public virtual void inputPress (GameObject obj) {
		bool isMatch = false;
		for(int i=0;i<inputsList.Length;i++){
			if(inputsList[i] == obj){
				isMatch = true;
				gameManager.Get().inputProcessing(obj, true);
				break;
			}
		}
		if(!isMatch)Debug.LogError("Unknown Input Received, please identify GameObject \n\"" + obj + "\"");
	}
	public virtual void inputRelease (GameObject obj) {
		bool isMatch = false;
		for(int i=0;i<inputsList.Length;i++){
			if(inputsList[i] == obj){
				isMatch = true;
				gameManager.Get().inputProcessing(obj, false);
				break;
			}
		}
		if(!isMatch)Debug.LogError("Unknown Input Received, please identify GameObject \n\"" + obj + "\"");
	}
	/// <summary>
	/// A match fires cmdProcessing with the queue index x, so the position of a queue in
	/// commandsList is its command number; state and i are not read here.
	/// </summary>
	public virtual void processCommands(inputObject iObj, int i, bool state){
		for(int x=0;x<gameManager.Get().commandsList.Length;x++){
			for(int y=0;y<gameManager.Get().commandsList[x].commands.Length;y++){
				for(int z=0;z<gameManager.Get().commandsList[x].commands[y].command.Length;z++){
					// A null referenceObject marks a keyboard input, so both branches never run
					// for the same input.
					if(iObj.referenceObject != null){
						GameObject commandObj = gameManager.Get().commandsList[x].commands[y].command[z].referenceObject;
						GameObject inputObj = iObj.referenceObject;
						// Every matching entry in a queue fires again, so an input listed twice in
						// one queue runs its command twice.
						if(commandObj == inputObj)gameManager.Get().cmdProcessing(x);
					}
					if(iObj.referenceObject == null){//if the input refObj is keyboard type
						KeyCode commandKey = gameManager.Get().commandsList[x].commands[y].command[z].referenceKey;
						KeyCode inputKey = iObj.referenceKey;
						if(commandKey == inputKey)gameManager.Get().cmdProcessing(x);
					}
				}
			}//end of for(commandList.commands.length)
		}//end of for(gameManager.Get().commandsList.length)
	}
	public virtual void clearQue(commandQue que){
		for(int j=0;j<que.commands.Length;j++){
			if(que.commands[j].happening)que.commands[j].happening = false;
		}
	}
	public virtual void Update(){
		if(gameManager.Get().startInput == true){
			// Keys are polled with GetKey, so a held key sends a press every frame and never sends
			// a release.
			keyInputList keyList = inputsList[inputsList.Length-1].GetComponent(typeof(keyInputList)) as keyInputList;//special case, list is always at the end
			for(int i=0;i<keyList.inputs.Length;i++){
				if(Input.GetKey(keyList.inputs[i])){
					gameManager.Get().inputProcessing(keyList.inputs[i], true);//input key with state_true(pressed)
				}
			}
		}
		if(gameManager.Get().startInput == true){
			// Tilt is passed on every frame once input has started, in raw device units.
			gameManager.Get().inputAccelerator(Input.acceleration.x, Input.acceleration.y, Input.acceleration.z);
		}
	}
	public virtual void Main(){
	}
}
