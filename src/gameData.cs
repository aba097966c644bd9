/*
 * Holds global settings and text in static fields, so every instance and other scripts share the
 * loaded values. loadSaveData reads each stored setting, or stores the current value as a default
 * when its key is absent, and then flushes. initCommandQues builds a fixed table of 22 command
 * queues, each bound to one input from the game manager's inputList.
 */
using UnityEngine;

[System.Serializable]
public class gameData : MonoBehaviour {
    public gameData() { 
    
    }

	///data
	public static string[] sceneNames = new string[] {"Starting","Loading","Logo","Stage"};
	public static string[] dialogue = new string[] { "“Ronald, an ordinary man...     \nWith the same life, everyday, goes on, goes on, goes on...”","“But one day...”","“Oh... It was just a day-dream... Poor Ronald... ”"};
	/// <summary>
	/// Read from the key highscore, where it is kept as a one-element int array.
	/// </summary>
	public static int saveScore;
	
	public static bool tutorial = true;
	public static bool music = true;
	public static bool sound = true;
	
	/// <summary>
	/// These four serve as the stored defaults for the keys upvalue, downvalue, leftvalue and
	/// rightvalue on a run where those keys are absent.
	/// </summary>
	public static float upValue = -.28f;
	public static float downValue = -.5f;
	public static float leftValue = -.03f;
	public static float rightValue = .03f;	
	
	/// <summary>
	/// Each setting is read if its key exists; otherwise its current value is written as the
	/// default. Values are kept as single-element float or int arrays, or bools.
	/// </summary>
	public virtual void  loadSaveData(){
		print (Application.persistentDataPath);
		
		// Only element 0 of the stored array is used; it is fetched twice, once for the log and
		// once for the field.
		if(PlayerPrefs.HasKey("upvalue")) {
			print ("loading yes = "+ArrayPrefs.GetFloatArray("upvalue")[0]);
			upValue = ArrayPrefs.GetFloatArray("upvalue")[0];
		}
		else {
			// Wrapping the value in a one-element array matches the read path, which takes element
			// 0.
			float[] saveArr = new float[]{upValue};
			print ("loading no = "+upValue);
			ArrayPrefs.SetFloatArray("upvalue",saveArr);
		}
		
		if(PlayerPrefs.HasKey("downvalue")) {
			print ("loading yes = "+ArrayPrefs.GetFloatArray("downvalue")[0]);
			downValue = ArrayPrefs.GetFloatArray("downvalue")[0];
		}
		else {
			float[] saveArr = new float[]{downValue};
			print ("loading no = "+downValue);
			ArrayPrefs.SetFloatArray("downvalue",saveArr);
		}
		
		if(PlayerPrefs.HasKey("leftvalue")) {
			print ("loading yes = "+ArrayPrefs.GetFloatArray("leftvalue")[0]);
			leftValue = ArrayPrefs.GetFloatArray("leftvalue")[0];
		}
		else {
			float[] saveArr = new float[]{leftValue};
			print ("loading no = "+leftValue);
			ArrayPrefs.SetFloatArray("leftvalue",saveArr);
		}
		
		if(PlayerPrefs.HasKey("rightvalue")) {
			print ("loading yes = "+ArrayPrefs.GetFloatArray("rightvalue")[0]);
			rightValue = ArrayPrefs.GetFloatArray("rightvalue")[0];
		}
		else {
			float[] saveArr = new float[]{rightValue};
			print ("loading no = "+rightValue);
			ArrayPrefs.SetFloatArray("rightvalue",saveArr);
		}
		
		// A missing tutorial key forces the field to true before storing it, so a first run stores
		// true whatever the field held.
		if(PlayerPrefs.HasKey("tutorial")) {
			print ("tutorial 1 "+ArrayPrefs.GetBool("tutorial"));
			tutorial = ArrayPrefs.GetBool("tutorial");
		}
		else {
			tutorial = true;
			print ("tutorial 2 "+tutorial);
			ArrayPrefs.SetBool("tutorial",tutorial);
		}
		
		if(PlayerPrefs.HasKey("music")) {
			print ("music 1 "+ArrayPrefs.GetBool("music"));
			music = ArrayPrefs.GetBool("music");
		}
		else {
			music = true;
			print ("music 2 "+music);
			ArrayPrefs.SetBool("music",music);
		}
		
		// Unlike tutorial and music, a missing sound key stores the field's current value rather
		// than forcing true.
		if(PlayerPrefs.HasKey("sound")) {
			print ("sound 3 "+saveScore);
			sound = ArrayPrefs.GetBool("sound");
		}
		else {
			print ("sound 4 "+saveScore);
			ArrayPrefs.SetBool("sound",sound);
		}
		
		// A stored score of 0 turns music on in memory only; with no stored score, music is set
		// true and stored again, so a saved music value of false read above is replaced by true.
		if(PlayerPrefs.HasKey("highscore")) {
			print ("loading yes = "+ArrayPrefs.GetIntArray("highscore")[0]);
			saveScore = ArrayPrefs.GetIntArray("highscore")[0];
			if(saveScore == 0)
				music = true;
		}
		else {
			int[] saveArr = new int[]{saveScore};
			print ("loading no = "+saveScore);
			ArrayPrefs.SetIntArray("highscore",saveArr);
			music = true;
			print ("music 4 "+music);
			ArrayPrefs.SetBool("music",music);
		}
		
		// A single Flush follows all the sets above.
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// The size 22 must cover the highest index assigned, 21; adding a command means growing this
	/// array.
	/// </summary>
	public virtual commandQue[]  initCommandQues(){
		commandQue[] commandDatabase = new commandQue[22];

		// Each assignment makes a fresh array, so reusing this variable leaves queues already
		// built unchanged.
		commandObject[] tempCom;
		
        //create command strip

        /// UP POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[0].referenceObject)},0,0,false)
                    };
        // Each command wraps exactly one inputObject, and the trailing 0, 0, false arguments are
        // the same in all 22 entries; indices 0 to 7 are the eight direction buttons, taken from
        // inputList 0 to 7 by referenceObject.
        commandDatabase[0] = new commandQue(tempCom);

        /// UP-LEFT POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[1].referenceObject)},0,0,false)
                    };
        commandDatabase[1] = new commandQue(tempCom);

        /// UP-RIGHT POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[2].referenceObject)},0,0,false)
                    };
        commandDatabase[2] = new commandQue(tempCom);

        /// DOWN POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[3].referenceObject)},0,0,false)
                    };
        commandDatabase[3] = new commandQue(tempCom);

        /// DOWN-LEFT POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[4].referenceObject)},0,0,false)
                    };
        commandDatabase[4] = new commandQue(tempCom);

        /// DOWN-RIGHT POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[5].referenceObject)},0,0,false)
                    };
        commandDatabase[5] = new commandQue(tempCom);

        /// LEFT POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[6].referenceObject)},0,0,false)
                    };
        commandDatabase[6] = new commandQue(tempCom);

        /// RIGHT POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[7].referenceObject)},0,0,false)
                    };
        commandDatabase[7] = new commandQue(tempCom);

		/// UP POSITION			KEYBOARD
		tempCom =	new commandObject[]{
						new commandObject(new inputObject[]{new inputObject(inputType.Keyboard	  ,gameManager.Get().inputList[gameManager.Get().seperator+0].referenceKey)},0,0,false)
					};
		// Entries 8 to 11 switch to keyboard input and read referenceKey from inputList at
		// seperator+0 to seperator+3, so inputList must hold at least seperator+4 items; with
		// seperator 18 these are items 18 to 21.
		commandDatabase[8] = new commandQue(tempCom);

		/// DOWN POSITION
		tempCom =	new commandObject[]{
						new commandObject(new inputObject[]{new inputObject(inputType.Keyboard	  ,gameManager.Get().inputList[gameManager.Get().seperator+1].referenceKey)},0,0,false)
					};
		commandDatabase[9] = new commandQue(tempCom);

		/// LEFT POSITION
		tempCom =	new commandObject[]{
						new commandObject(new inputObject[]{new inputObject(inputType.Keyboard	  ,gameManager.Get().inputList[gameManager.Get().seperator+2].referenceKey)},0,0,false)
					};
		commandDatabase[10] = new commandQue(tempCom);

		/// RIGHT POSITION
		tempCom =	new commandObject[]{
						new commandObject(new inputObject[]{new inputObject(inputType.Keyboard	  ,gameManager.Get().inputList[gameManager.Get().seperator+3].referenceKey)},0,0,false)
					};
		commandDatabase[11] = new commandQue(tempCom);

        /// DOUG BUTTON POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[8].referenceObject)},0,0,false)
                    };
        // Button entries resume at inputList 8, after the eight direction buttons, so from here
        // each queue index is four more than its input index.
        commandDatabase[12] = new commandQue(tempCom);

        /// OPEN MENU BUTTON POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[9].referenceObject)},0,0,false)
                    };
        commandDatabase[13] = new commandQue(tempCom);

        /// RESTART BUTTON POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[10].referenceObject)},0,0,false)
                    };
        commandDatabase[14] = new commandQue(tempCom);

        /// CONTINUE BUTTON POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[11].referenceObject)},0,0,false)
                    };
        commandDatabase[15] = new commandQue(tempCom);

        /// CLOSE MENU BUTTON POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[12].referenceObject)},0,0,false)
                    };
        commandDatabase[16] = new commandQue(tempCom);

        /// MUSIC BUTTON POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[13].referenceObject)},0,0,false)
                    };
        commandDatabase[17] = new commandQue(tempCom);

        /// SOUND BUTTON POSITION
        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[14].referenceObject)},0,0,false)
                    };
        commandDatabase[18] = new commandQue(tempCom);

        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[15].referenceObject)},0,0,false)
                    };
        // Entries 19 to 21 take inputList 15 to 17 in the same way and carry no label.
        commandDatabase[19] = new commandQue(tempCom);

        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[16].referenceObject)},0,0,false)
                    };
        commandDatabase[20] = new commandQue(tempCom);

        tempCom =   new commandObject[]{
                        new commandObject(new inputObject[]{new inputObject(inputType.ButtonUI        ,gameManager.Get().inputList[17].referenceObject)},0,0,false)
                    };
        commandDatabase[21] = new commandQue(tempCom);
	

		// All 22 slots are filled, so callers get no null entries.
		return commandDatabase;
    }
}
