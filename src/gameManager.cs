/*
 * Central MonoBehaviour that other scripts reach through the static Get accessor. Awake wires up
 * the sibling manager components, and Start steps through a chain of scenes, preparing inputs,
 * commands and the stage once the Stage scene is reached. Button presses and polled keys are
 * looked up in inputList. Only in the Stage scene are they passed to IOManager.processCommands,
 * which calls back cmdProcessing with a command-queue index that selects a gameFramework action.
 * saveGame writes the score, control values and flags to prefs.
 */
using UnityEngine;

public enum OS{ Nil, iOS, Android, Windows, Mac, Web, Flash, Wii, PS3, Xbox }
public enum gState{ Opening = 1, MainMenu, Calibrate, Tutorial, GamePlay, GameEnd }
public enum scenes{ Starting, Loading, Logo, Stage }

[System.Serializable] public class gameManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake. Get returns it, so it is null until the first Awake runs.
	/// </summary>
	[System.NonSerialized] public static gameManager theGameManager;
	public GameObject mainCamera;
	public GameObject UICamera;
	public gameData gData;//script
	public gameFramework gFramework;//script
	public menuManager menuMan;//script
	public IOManager IOMan;//script
	public characterManager charMan;//script
	public levelManager levelMan;//script
	public storyManager storyMan;//script
	public soundManager soundMan;//script
	public GameCenterManager gcMan;
	public inputObject[] inputList;//List of all inputs
	public commandQue[] commandsList;
	/// <summary>
	/// Entries below this index are ButtonUI inputs matched by GameObject, and entries from it
	/// onward are Keyboard inputs matched by KeyCode. IOManager.initInputs assigns it only while it
	/// is still 0.
	/// </summary>
	public int seperator;//indicates where the keyboard inputs start in the inputList
	/// <summary>
	/// These statics persist across Application.LoadLevel calls, which lets Start read currentScene
	/// to pick the next step of the chain.
	/// </summary>
	[System.NonSerialized] public static OS currentOS = OS.Nil;
	[System.NonSerialized] public static scenes currentScene = scenes.Starting;
	[System.NonSerialized] public static scenes nextScene = scenes.Logo;
	[System.NonSerialized] public static bool gamePause = true;
	/// <summary>
	/// IOManager.Update polls keys and the accelerometer only while this is true.
	/// </summary>
	public bool startInput;
	[System.NonSerialized] public static bool devicePhone;
	public static gameManager Get () {
		return theGameManager;
	}
	public virtual void Awake () {
		Debug.Log("PART 1 - gameManager - Awake()");
		Application.targetFrameRate = 30;//set framerate to 30
		// Every manager is fetched from this same GameObject. A missing one is only logged, so
		// Awake carries on and later use of that field fails.
		theGameManager = GetComponent(typeof(gameManager)) as gameManager;
		if(theGameManager == null)Debug.LogError("No Object of Type \"" + typeof(gameManager) + "\" was found.");
		menuMan = GetComponent(typeof(menuManager)) as menuManager;
		if(menuMan == null)Debug.LogError("No Object of Type \"" + typeof(menuManager) + "\" was found.");
		IOMan = GetComponent(typeof(IOManager)) as IOManager;
		if(IOMan == null)Debug.LogError("No Object of Type \"" + typeof(IOManager) + "\" was found.");
		charMan = GetComponent(typeof(characterManager)) as characterManager;
		if(charMan == null)Debug.LogError("No Object of Type \"" + typeof(characterManager) + "\" was found.");
		levelMan = GetComponent(typeof(levelManager)) as levelManager;
		if(levelMan == null)Debug.LogError("No Object of Type \"" + typeof(levelManager) + "\" was found.");
		storyMan = GetComponent(typeof(storyManager)) as storyManager;
		if(storyMan == null)Debug.LogError("No Object of Type \"" + typeof(storyManager) + "\" was found.");
		soundMan = GetComponent(typeof(soundManager)) as soundManager;
		if(soundMan == null)Debug.LogError("No Object of Type \"" + typeof(soundManager) + "\" was found.");
		gcMan = GetComponent(typeof(GameCenterManager)) as GameCenterManager;
		// currentOS is static, so detection and the banner ad load run once per process. An
		// unmatched platform leaves it Nil, so both repeat on the next Awake.
		if(currentOS == OS.Nil){
			RuntimePlatform os = Application.platform;
			if(os==RuntimePlatform.IPhonePlayer)currentOS = OS.iOS;
			else if(os==RuntimePlatform.Android)currentOS = OS.Android;
			else if(os==RuntimePlatform.WindowsPlayer||os==RuntimePlatform.WindowsEditor)currentOS = OS.Windows;
			else if(os==RuntimePlatform.OSXEditor||os==RuntimePlatform.OSXPlayer||os==RuntimePlatform.OSXDashboardPlayer)currentOS = OS.Mac;
			else if(os==RuntimePlatform.OSXWebPlayer||os==RuntimePlatform.WindowsWebPlayer||os==RuntimePlatform.NaCl)currentOS = OS.Web;
			else if(os==RuntimePlatform.FlashPlayer)currentOS = OS.Flash;
			else if(os==RuntimePlatform.PS3)currentOS = OS.PS3;
			else if(os==RuntimePlatform.XBOX360)currentOS = OS.Xbox;
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.AdLayoutBottomCenter, Vector3.zero);
		}
		// Set true whatever platform was detected.
		devicePhone = true;
	}
	public virtual void Start () {
		Debug.Log("PART 2 - gameManager - Start()");
		Debug.Log("currentScene = "+currentScene);
		// Starting loads sceneNames[1] and marks Loading. Loading then loads sceneNames[3] and
		// marks Stage, where the next Start sets up play.
		switch(currentScene){
		case scenes.Starting:
			gData.loadSaveData();
			//if first run or uninstall & reinstall, store value to variable
			//if reload, load variable, else create&save variable
			Application.LoadLevel(gameData.sceneNames[1]);
			currentScene = scenes.Loading;
			break;
		case scenes.Loading:
			Application.LoadLevel(gameData.sceneNames[3]);
			currentScene = scenes.Stage;
			break;
		case scenes.Logo:
			return;
		case scenes.Stage:
			if(currentOS == OS.iOS)gcMan.initialize();
			Screen.sleepTimeout = -1;//never sleeping
			// inputList and seperator are filled before the command queues, and startInput is
			// raised last, so Update never polls against empty lists.
			IOMan.initInputs();
			commandsList = gData.initCommandQues();
			gFramework.initStage();
			startInput = true;
			break;
		}
	}
	public virtual void initiateInputs(inputObject[] list){
		inputList = list;
	}
	public virtual void inputProcessing(GameObject gObj, bool state){//called when button press
		int i;
		// Only the ButtonUI range [0, seperator) is scanned, and the first match wins. With
		// seperator 0, no button ever matches.
		for(i=0;i<seperator;i++){
			if(gObj == inputList[i].referenceObject){
				if(currentScene == scenes.Stage)IOMan.processCommands(inputList[i], i, state);//pass input for processing
				break;//as long as it detects one, no need to check anymore...
			}
		}
	}
	public virtual void inputProcessing(KeyCode kC, bool state){
		// Only the Keyboard range from seperator to the end is scanned, stopping at the first
		// matching KeyCode.
		for(int i=seperator;i<inputList.Length;i++){
			if(kC == inputList[i].referenceKey){
				if(currentScene == scenes.Stage)IOMan.processCommands(inputList[i], i, state);
				break;
			}
		}
	}
	public virtual void inputAccelerator(float accX, float accY, float accZ){
		gFramework.accelControl(accX, accY, accZ);
	}
	/// <summary>
	/// index is the position in commandsList of a queue containing the input. One input listed in
	/// several queues triggers several calls. Several indices share an action: 1 and 6 both call
	/// soundControl, and 7, 13 and 19 all call backMenu. Indices 8 to 11 pass 1 to 4 to
	/// controlCharacter, and an index with no case does nothing.
	/// </summary>
	public virtual void cmdProcessing(int index){
		switch(index){
		case 0:
			gFramework.startGame();
			break;
		case 1:
			gFramework.soundControl();
			break;
		case 2:
			gFramework.freeGame();
			break;
		case 3:
			gFramework.openURL();
			break;
		case 4:
			gFramework.pauseGame();
			break;
		case 5:
			gFramework.resumeGame();
			break;
		case 6:
			gFramework.soundControl();
			break;
		case 7:
			gFramework.backMenu();
			break;
		case 8:
			gFramework.controlCharacter(1);
			break;
		case 9:
			gFramework.controlCharacter(2);
			break;
		case 10:
			gFramework.controlCharacter(3);
			break;
		case 11:
			gFramework.controlCharacter(4);
			break;
		case 12:
			gFramework.replayGame();
			break;
		case 13:
			gFramework.backMenu();
			break;
		case 14:
			gFramework.skipOpening();
			break;
		case 15:
			gFramework.goFacebook();
			break;
		case 16:
			gFramework.shootOn();
			break;
		case 17:
			gFramework.shieldOn();
			break;
		case 18:
			gFramework.showLeaderboard();
			break;
		case 19:
			gFramework.backMenu();
			break;
		case 20:
			gFramework.calibrateSet();
			break;
		case 21:
			gFramework.goCalibrate();
			break;
		}
		return;
	}
	/// <summary>
	/// Empty, with no effect when called.
	/// </summary>
	public virtual void setAtlas () {
	}
	public virtual void saveGame(){
		// The high score is stored as a one-element int array.
		int[] saveData = new int[1];
		saveData[0] = gameData.saveScore;
		ArrayPrefs.SetIntArray("highscore",saveData);
		// The control values are kept as floats, so the calibrated fractions survive.
		ArrayPrefs.SetFloatArray("upvalue",new float[]{gameData.upValue});
		ArrayPrefs.SetFloatArray("downvalue",new float[]{gameData.downValue});
		ArrayPrefs.SetFloatArray("leftvalue",new float[]{gameData.leftValue});
		ArrayPrefs.SetFloatArray("rightvalue",new float[]{gameData.rightValue});
		ArrayPrefs.SetBool("tutorial",gameData.tutorial);
		ArrayPrefs.SetBool("music",gameData.music);
		ArrayPrefs.SetBool("sound",gameData.sound);
		
		PreviewLabs.PlayerPrefs.Flush();
		
		// Reads the score back from the same key and logs it.
		Debug.Log("ave game +== " + ArrayPrefs.GetIntArray("highscore")[0]);
	}
	public virtual void Main(){
	}
}
