/*
 * Runs an arcade game scene in Unity. It switches UI panels between the opening, main menu,
 * calibration, tutorial, play and end screens, and during play it moves the player, monsters,
 * items, visual effects and shots every frame in Update. The active screen lives in the gameState
 * field, and setState reads that field rather than its argument, so every caller assigns gameState
 * first and then calls setState. Spawned entities sit in fixed arrays packed from index 0, each
 * with a counter that also marks the next free slot; spawn methods write at the counter, and the
 * destroy methods close the gap and decrement it. Tilt arrives through accelControl, direction
 * buttons through controlCharacter, and collisions through TriggerEnter, which hands off to
 * dealItem, dealMonster and hitMonster, while settings and the best score are kept in the static
 * gameData.
 */
using UnityEngine;

[System.Serializable]
public class gameFramework : MonoBehaviour
{
    /// <summary>
    /// Top-level screens. Each setState branch switches its own screen panel on and the others off
    /// with SetActiveRecursively; GamePlay and GameEnd also keep panelStage on so the play field
    /// stays visible.
    /// </summary>
    public GameObject panelOpening;
    public GameObject panelMainMenu;
    public GameObject panelCalibrate;
    public GameObject panelTutorial;
    public GameObject panelGamePlay;
    public GameObject panelStage;
    /// <summary>
    /// Parents for spawned objects. The player is cloned under panelCharacter, monsters, items and
    /// shots under panelGameObject, and star and explosion effects under panelEffect, so their
    /// local coordinates are relative to those panels.
    /// </summary>
    public GameObject panelCharacter;
    public GameObject panelGameObject;
    public GameObject panelRock;
    public GameObject panelBackground;
    public GameObject panelEffect;
    public GameObject panelCover;
    public GameObject panelTesting;
    /// <summary>
    /// Overlay shown while paused. pauseGame and resumeGame toggle it, and every setState branch
    /// hides it, so changing screen always leaves the pause overlay closed.
    /// </summary>
    public GameObject panelPause;
    public GameObject panelEnd;
    /// <summary>
    /// Opening slideshow image. setState starts it on its first frame, and Update advances it every
    /// three seconds until the main menu opens.
    /// </summary>
    public UISprite openingSprite;
    public GameObject background01;
    /// <summary>
    /// Background layers turned 0.1 degree per frame each whenever the character's state is
    /// FloatLeft or FloatRight, and reset to 0 once a layer's angle reads 360 or more.
    /// </summary>
    public UISprite bgSprite1A;
    public UISprite bgSprite1B;
    public GameObject gameCenter;
    public GameObject facebook;
    /// <summary>
    /// Addresses handed to Application.OpenURL by openURL, freeGame and goFacebook respectively.
    /// </summary>
    public string linkURL;
    public string freeGameURL;
    public string facebookURL;
    /// <summary>
    /// Main-menu text rebuilt from gameData.saveScore each time the main menu is entered, so a
    /// record saved at GameEnd shows on return.
    /// </summary>
    public UILabel highScoreLabel;
    /// <summary>
    /// Marker on the calibration panel. accelControl nudges it one unit per call while tilt is
    /// outside the stored thresholds; entering Calibrate and calibrateSet put it back at local x 0,
    /// y 0.
    /// </summary>
    public GameObject calibrateHead;
    /// <summary>
    /// Play-screen bars filled each frame in Update as hp/100 and energy/100, so a value of 100
    /// fills a bar and 0 empties it.
    /// </summary>
    public UIFilledSprite lifeGauge;
    public UIFilledSprite powerGauge;
    public UILabel scoreLabel;
    /// <summary>
    /// Play buttons. btnPause is hidden by setEnding; btnShoot and btnShield rock back and forth in
    /// Update while a shot or shield could be used, and lie flat otherwise.
    /// </summary>
    public GameObject btnPause;
    public GameObject btnShoot;
    public GameObject btnShield;
    /// <summary>
    /// Stock counters written each frame as x followed by the remaining guns or shields.
    /// </summary>
    public UILabel labelShoot;
    public UILabel labelShield;
    /// <summary>
    /// Pause button image, switched between Button_Pause and Button_Resume by pauseGame, resumeGame
    /// and the GamePlay setup.
    /// </summary>
    public UISprite pauseSprite;
    /// <summary>
    /// Sound toggles on the pause panel (soundSprite, soundLabel) and on the main menu
    /// (soundMenuSprite). soundControl updates all three together, so both screens agree with
    /// gameData.music.
    /// </summary>
    public UISprite soundSprite;
    public UISprite soundMenuSprite;
    public UILabel soundLabel;
    /// <summary>
    /// Main-menu image that mirrors gameData.tutorial. It is set on every entry to the main menu
    /// and on every tutorialSet toggle.
    /// </summary>
    public UISprite tutorialSprite;
    public GameObject endWin;
    public GameObject endLose;
    public UILabel endScoreLabel;
    public GameObject dialogueBox;
    public UILabel dialogueText;
    /// <summary>
    /// Player prefab. The GamePlay setup relies on child 0 carrying a UISprite and child 1 being
    /// the rotor object, and dealItem and dealMonster need a BoxCollider on the root.
    /// </summary>
    public GameObject mainCharacter;
    /// <summary>
    /// Shot prefab cloned by shootOn. Its BoxCollider is resized from the character's sizeScale at
    /// the moment of firing.
    /// </summary>
    public GameObject fire;
    /// <summary>
    /// Item prefabs in item type order 1 to 8: the four candies, then iceCream (5), love (6), gun
    /// (7) and shield (8), as instantiated by spawnItem.
    /// </summary>
    public GameObject candy01;
    public GameObject candy02;
    public GameObject candy03;
    public GameObject candy04;
    public GameObject iceCream;
    public GameObject love;
    public GameObject gun;
    public GameObject shield;
    /// <summary>
    /// Monster prefabs in monster type order 1 to 4: scissors, bomb, missile and fish, as
    /// instantiated by spawnMonster.
    /// </summary>
    public GameObject scissors;
    public GameObject bomb;
    public GameObject missile;
    public GameObject fish;
    public GameObject ambulance;
    /// <summary>
    /// Effect prefabs. effStar is spawned on item pickups (effect type 1) and effExplode on bomb
    /// and missile hits (effect type 2).
    /// </summary>
    public GameObject effStar;
    public GameObject effExplode;
    /// <summary>
    /// Main-menu image whose UIStretch component is resized on every entry to the main menu.
    /// </summary>
    public GameObject menuSprite;
    
    /// <summary>
    /// Current screen, read by setState, Update, accelControl, controlCharacter and backMenu.
    /// Assign it before calling setState.
    /// </summary>
    private gState gameState;
    
    /// <summary>
    /// Time.time at which the opening began; Update measures the slideshow phases from it.
    /// </summary>
    private float openingTimer;
    
    /// <summary>
    /// Player data for the current run. It is null after wipeStage and is rebuilt as a fresh
    /// characterClass on every entry to GamePlay.
    /// </summary>
    private characterClass character;
    
    /// <summary>
    /// Active monsters, packed from index 0. monsCounter is both the live count and the next free
    /// slot. The array is reallocated with 7 slots each time GamePlay starts.
    /// </summary>
    private monsterClass[] monsList;
    
    /// <summary>
    /// Scratch reference for the monster being built. Each spawn overwrites it, and the live entry
    /// is the one stored in monsList.
    /// </summary>
    private monsterClass newMons;
    
    private itemClass[] itemList;
    
    private itemClass newItem;
    
    /// <summary>
    /// Active star and explosion effects. dealItem and dealMonster add one only while effCounter is
    /// below 7, and a missing effect is simply skipped.
    /// </summary>
    private effectClass[] effList;
    
    private effectClass newEff;
    
    /// <summary>
    /// Active shots, with only 3 slots, so shootOn refuses to fire while fireCounter is 3.
    /// </summary>
    private fireClass[] fireList;
    
    private fireClass newFire;
    
    /// <summary>
    /// Object destroyed and cleared by wipeStage when not null.
    /// </summary>
    private GameObject ambul;
    
    /// <summary>
    /// Live counts matching the packed arrays. Each spawn stores at its counter index and then
    /// increments it, and each destroy method decrements it. setState resets all four to 0 together
    /// with the new arrays.
    /// </summary>
    private int monsCounter;
    
    private int itemCounter;
    
    private int effCounter;
    
    private int fireCounter;
    
    private int obstCounter;
    
    /// <summary>
    /// Time stamp reset when a run starts, on firing, on being hit and on recovery. It drives the
    /// 3-second bob cycle, the stun timeout and the 1-second button rocking.
    /// </summary>
    private float charMoveTimer;
    
    /// <summary>
    /// Time stamp of the character's last sprite frame change. Frames flip after 0.6 s (0.8 s when
    /// dying), and the shoot phases are measured from it.
    /// </summary>
    private float charAniTimer;
    
    /// <summary>
    /// Times of the last monster and item spawn attempts. Update compares the elapsed time against
    /// the difficulty interval for monsters and against a random delay for items.
    /// </summary>
    private float spawnMonsTimer;
    
    private float spawnItemTimer;
    
    private float spawnObstTimer;
    
    private float spawnDecoTimer;
    
    /// <summary>
    /// Run score as a float. scoreUpdate prints it and derives difficulty from it; it is cast to
    /// int when it is saved as the high score.
    /// </summary>
    private float score;
    
    /// <summary>
    /// Difficulty from 1 to 4, set only by scoreUpdate. It shortens the monster spawn interval,
    /// widens the monster pool and stretches the item delay range.
    /// </summary>
    private int difficulty;
    
    /// <summary>
    /// Pause flag checked by Update, accelControl and controlCharacter. Pausing does not touch
    /// Time.timeScale, so Time.time keeps running while paused.
    /// </summary>
    private bool isPause;
    
    private int endingType;
    
    /// <summary>
    /// Time.time of the death, set by setEnding. The character starts its fall two seconds later.
    /// </summary>
    private float endingTimer;
    
    private int endingState;
    
    private int borderTop;
    
    private int borderBottom;
    
    private int borderLeft;
    
    private int borderRight;
    
    /// <summary>
    /// Looping background music source that initStage creates on its own GameObject. Muting sets
    /// its volume to 0 instead of stopping it.
    /// </summary>
    private AudioSource bgm;
    
    private GameObject bgmPlayer;
    
    /// <summary>
    /// Background track, assigned to bgm again on each main-menu entry and each replay.
    /// </summary>
    public AudioClip backgroundMusic;
    
    /// <summary>
    /// Sound effects played once with AudioSource.PlayClipAtPoint at the UI camera position, each
    /// only when gameData.music is true.
    /// </summary>
    public AudioClip seCarRun;
    
    public AudioClip seCarHorn1;
    
    public AudioClip seCarHorn2;
    
    public AudioClip seClick;
    
    public AudioClip seShout;
    
    public AudioClip seShoot;
    
    public AudioClip seGetCandy;
    
    public AudioClip seGetItem;
    
    public AudioClip seHitHurt;
    
    public AudioClip seHitBomb;
    
    /// <summary>
    /// Must run before any method that uses bgm. It builds the music source, set to loop at volume
    /// 0.5 but not yet playing, and then shows the opening; playback begins when setState enters
    /// the main menu.
    /// </summary>
    public virtual void initStage()
    {
        // A dedicated GameObject at the UI camera's position carries the AudioSource, so the music
        // sounds from the same point as the one-shot effects.
        bgmPlayer = new GameObject("BGMusicObject");
        bgm = ((AudioSource)(bgmPlayer.AddComponent(typeof(AudioSource))));
        bgmPlayer.transform.position = gameManager.Get().UICamera.transform.position;
        bgm.clip = backgroundMusic;
        bgm.volume = 0.5f;
        bgm.loop = true;
        // gameState is assigned before setState because setState switches on the field and never
        // reads its parameter.
        gameState = gState.Opening;
        setState(gameState);
    }
    
    /// <summary>
    /// Leaves the opening for the main menu. Update calls it once more than nine seconds have
    /// passed since the opening began.
    /// </summary>
    public virtual void skipOpening()
    {
        gameState = gState.MainMenu;
        setState(gameState);
    }
    
    /// <summary>
    /// Start handler. With gameData.tutorial on it shows the tutorial screen, and tutorialPress
    /// continues from there into play; otherwise it goes straight to GamePlay, which builds a fresh
    /// character and empty entity arrays. Both paths play the click when sound is on.
    /// </summary>
    public virtual void startGame()
    {
        if (gameData.tutorial == true)
        {
            if (gameData.music == true)
            {
                AudioSource.PlayClipAtPoint(seClick, gameManager.Get().UICamera.transform.position, 1);
            }
            gameState = gState.Tutorial;
            setState(gameState);
        }
        else
        {
            if (gameData.tutorial == false)
            {
                if (gameData.music == true)
                {
                    AudioSource.PlayClipAtPoint(seClick, gameManager.Get().UICamera.transform.position, 1);
                }
                gameState = gState.GamePlay;
                setState(gameState);
            }
        }
    }
    
    /// <summary>
    /// Toggles pause. Pausing shows the pause panel, plays a click and syncs the sound button to
    /// gameData.music; unpausing restores the pause icon silently. Game time is not stopped: Update
    /// simply returns early while isPause is set.
    /// </summary>
    public virtual void pauseGame()
    {
        if (isPause == true)
        {
            isPause = false;
            pauseSprite.spriteName = "Button_Pause";
            panelPause.SetActiveRecursively(false);
        }
        else
        {
            if (isPause == false)
            {
                isPause = true;
                if (gameData.music == true)
                {
                    AudioSource.PlayClipAtPoint(seClick, gameManager.Get().UICamera.transform.position, 1);
                }
                pauseSprite.spriteName = "Button_Resume";
                panelPause.SetActiveRecursively(true);
                // The pause panel's sound button is refreshed here because soundControl may have
                // changed the flag since the panel was last shown.
                if (gameData.music == true)
                {
                    soundSprite.spriteName = "Button_SoundOn";
                    soundLabel.text = "TURN OFF";
                }
                else
                {
                    if (gameData.music == false)
                    {
                        soundSprite.spriteName = "Button_SoundOff";
                        soundLabel.text = "TURN ON";
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Clears the pause unconditionally, unlike pauseGame, which toggles. Calling it while not
    /// paused just reapplies the unpaused look.
    /// </summary>
    public virtual void resumeGame()
    {
        isPause = false;
        pauseSprite.spriteName = "Button_Pause";
        panelPause.SetActiveRecursively(false);
    }
    
    /// <summary>
    /// Flips gameData.music and mirrors the new value on both sound buttons and the music volume.
    /// The music is muted through its volume rather than stopped, so it keeps its position and is
    /// heard again at once. The click plays only when sound is turned on, because the check runs
    /// after the flag has been set to true.
    /// </summary>
    public virtual void soundControl()
    {
        if (gameData.music == true)
        {
            gameData.music = false;
            soundSprite.spriteName = "Button_SoundOff";
            soundLabel.text = "TURN ON";
            soundMenuSprite.spriteName = "Button_SoundOff";
            bgm.volume = 0;
        }
        else
        {
            if (gameData.music == false)
            {
                gameData.music = true;
                soundSprite.spriteName = "Button_SoundOn";
                soundLabel.text = "TURN OFF";
                soundMenuSprite.spriteName = "Button_SoundOn";
                bgm.volume = 0.5f;
                if (gameData.music == true)
                {
                    AudioSource.PlayClipAtPoint(seClick, gameManager.Get().UICamera.transform.position, 1);
                }
            }
        }
    }
    
    /// <summary>
    /// Returns to the main menu. Coming from calibration nothing has been spawned and the music was
    /// never stopped, so the wipe and the stop are skipped. From play or the end screen the stage
    /// is wiped and the music stopped, so the main-menu setup restarts the track from the
    /// beginning.
    /// </summary>
    public virtual void backMenu()
    {
        if (gameState != gState.Calibrate)
        {
            wipeStage();
        }
        if (bgm.isPlaying == true && gameState != gState.Calibrate)
        {
            bgm.Stop();
        }
        if (gameData.music == true)
        {
            AudioSource.PlayClipAtPoint(seClick, gameManager.Get().UICamera.transform.position, 1);
        }
        gameState = gState.MainMenu;
        setState(gameState);
    }
    
    /// <summary>
    /// Restarts a run from the end or pause screen. It wipes the old stage, rewinds the track, and
    /// then enters GamePlay, which reallocates the arrays and creates a new character.
    /// </summary>
    public virtual void replayGame()
    {
        wipeStage();
        bgm.clip = backgroundMusic;
        // Volume is raised only when sound is on. When sound is off the volume keeps the 0 set by
        // soundControl or the main menu, so the Play call below is silent.
        if (gameData.music == true)
        {
            bgm.volume = 0.5f;
        }
        bgm.loop = true;
        // Calling Stop and then Play rewinds the looping track even if it was already running.
        if (bgm.isPlaying == true)
        {
            bgm.Stop();
        }
        if (!(bgm.isPlaying))
        {
            bgm.Play();
        }
        if (gameData.music == true)
        {
            AudioSource.PlayClipAtPoint(seClick, gameManager.Get().UICamera.transform.position, 1);
        }
        gameState = gState.GamePlay;
        setState(gameState);
    }
    
    /// <summary>
    /// Only ending 0 (death) is handled; any other value changes nothing. It puts the character in
    /// Die, records endingTimer, hides the pause button and stops the music. Update then animates
    /// the fall and enters GameEnd once the character has dropped far enough.
    /// </summary>
    public virtual void setEnding(int ending)
    {
        if (ending == 0)
        {
            character.theState = chrState.Die;
            endingTimer = Time.time;
            btnPause.SetActiveRecursively(false);
            if (bgm.isPlaying == true)
            {
                bgm.Stop();
            }
        }
    }
    
    /// <summary>
    /// Continue control on the tutorial screen. It enters GamePlay, which sets up a new run.
    /// </summary>
    public virtual void tutorialPress()
    {
        gameState = gState.GamePlay;
        setState(gameState);
    }
    
    /// <summary>
    /// Toggles gameData.tutorial and its main-menu image. This method does not call saveGame.
    /// </summary>
    public virtual void tutorialSet()
    {
        Debug.Log((("sett = ") + (gameData.tutorial)));
        if (gameData.tutorial == true)
        {
            gameData.tutorial = false;
            tutorialSprite.spriteName = "Tutorial_LabelOff";
        }
        else
        {
            if (gameData.tutorial == false)
            {
                gameData.tutorial = true;
                tutorialSprite.spriteName = "Tutorial_LabelOn";
            }
        }
    }
    
    /// <summary>
    /// Opens the calibration screen; setState recentres the marker on entry.
    /// </summary>
    public virtual void goCalibrate()
    {
        gameState = gState.Calibrate;
        setState(gameState);
    }
    
    /// <summary>
    /// Takes the current device tilt as the neutral pose and stores thresholds 0.03 either side on
    /// x and 0.11 either side on y. For example, an x reading of 0.20 gives leftValue 0.17 and
    /// rightValue 0.23, so later tilt moves sideways only below 0.17 or above 0.23. The marker is
    /// then recentred and the settings saved.
    /// </summary>
    public virtual void calibrateSet()
    {
        gameData.leftValue = (Input.acceleration.x - 0.03f);
        gameData.rightValue = (Input.acceleration.x + 0.03f);
        gameData.upValue = (Input.acceleration.y + 0.11f);
        gameData.downValue = (Input.acceleration.y - 0.11f);
        // Each statement rebuilds the whole localPosition with one axis changed, so the pair sets
        // x and then y to 0 and keeps z.
        calibrateHead.transform.localPosition = new Vector3(0, calibrateHead.transform.localPosition.y, calibrateHead.transform.localPosition.z);
        calibrateHead.transform.localPosition = new Vector3(calibrateHead.transform.localPosition.x, 0, calibrateHead.transform.localPosition.z);
        gameManager.Get().saveGame();
    }
    
    /// <summary>
    /// Applies the screen held in gameState; the parameter is not read. Each branch first sets
    /// which panels are active and then does that screen's setup, and the GamePlay branch creates
    /// the character and the empty entity arrays.
    /// </summary>
    public virtual void setState(gState currentState)
    {
        gState state = gameState;
        if (state == gState.Opening)
        {
            panelOpening.SetActiveRecursively(true);
            panelMainMenu.SetActiveRecursively(false);
            panelCalibrate.SetActiveRecursively(false);
            panelTutorial.SetActiveRecursively(false);
            panelGamePlay.SetActiveRecursively(false);
            panelStage.SetActiveRecursively(false);
            panelPause.SetActiveRecursively(false);
            panelEnd.SetActiveRecursively(false);
            // The opening always starts on its first image, and the phase clock restarts here.
            openingSprite.spriteName = "Opening01";
            openingTimer = Time.time;
        }
        else
        {
            // Main-menu entry. The menu image's UIStretch is resized first so it fits the current
            // screen, then the best score, music and tutorial image are refreshed.
            if (state == gState.MainMenu)
            {
                ((UIStretch)(menuSprite.GetComponent(typeof(UIStretch)))).Resize();
                panelOpening.SetActiveRecursively(false);
                panelMainMenu.SetActiveRecursively(true);
                panelCalibrate.SetActiveRecursively(false);
                panelTutorial.SetActiveRecursively(false);
                panelGamePlay.SetActiveRecursively(false);
                panelStage.SetActiveRecursively(false);
                panelPause.SetActiveRecursively(false);
                panelEnd.SetActiveRecursively(false);
                // The best score is read from gameData each time, so a record saved at GameEnd
                // appears here on return.
                highScoreLabel.text = (("HIGH SCORE: ") + (gameData.saveScore));
                // The clip is started even when sound is off, and the volume is then set from
                // gameData.music, so soundControl can unmute later without calling Play. If the
                // track is still playing, as when coming from calibration, it continues rather
                // than restarting.
                bgm.clip = backgroundMusic;
                bgm.volume = 0.5f;
                bgm.loop = true;
                if (!(bgm.isPlaying))
                {
                    bgm.Play();
                }
                if (gameData.music == false)
                {
                    bgm.volume = 0;
                    soundMenuSprite.spriteName = "Button_SoundOff";
                }
                else
                {
                    if (gameData.music == true)
                    {
                        bgm.volume = 0.5f;
                        soundMenuSprite.spriteName = "Button_SoundOn";
                    }
                }
                if (gameData.tutorial == false)
                {
                    tutorialSprite.spriteName = "Tutorial_LabelOff";
                }
                else
                {
                    if (gameData.tutorial == true)
                    {
                        tutorialSprite.spriteName = "Tutorial_LabelOn";
                    }
                }
            }
            else
            {
                if (state == gState.Calibrate)
                {
                    panelOpening.SetActiveRecursively(false);
                    panelMainMenu.SetActiveRecursively(false);
                    panelCalibrate.SetActiveRecursively(true);
                    panelTutorial.SetActiveRecursively(false);
                    panelGamePlay.SetActiveRecursively(false);
                    panelStage.SetActiveRecursively(false);
                    panelPause.SetActiveRecursively(false);
                    panelEnd.SetActiveRecursively(false);
                    // The marker is recentred so that calibration always starts from the middle.
                    calibrateHead.transform.localPosition = new Vector3(0, calibrateHead.transform.localPosition.y, calibrateHead.transform.localPosition.z);
                    calibrateHead.transform.localPosition = new Vector3(calibrateHead.transform.localPosition.x, 0, calibrateHead.transform.localPosition.z);
                }
                else
                {
                    if (state == gState.Tutorial)
                    {
                        panelOpening.SetActiveRecursively(false);
                        panelMainMenu.SetActiveRecursively(false);
                        panelCalibrate.SetActiveRecursively(false);
                        panelTutorial.SetActiveRecursively(true);
                        panelGamePlay.SetActiveRecursively(false);
                        panelStage.SetActiveRecursively(false);
                        panelPause.SetActiveRecursively(false);
                        panelEnd.SetActiveRecursively(false);
                    }
                    else
                    {
                        if (state == gState.GamePlay)
                        {
                            panelOpening.SetActiveRecursively(false);
                            panelMainMenu.SetActiveRecursively(false);
                            panelCalibrate.SetActiveRecursively(false);
                            panelTutorial.SetActiveRecursively(false);
                            panelGamePlay.SetActiveRecursively(true);
                            panelStage.SetActiveRecursively(true);
                            panelPause.SetActiveRecursively(false);
                            panelEnd.SetActiveRecursively(false);
                            // A new run starts unpaused with the pause icon restored, whatever
                            // state the previous run ended in.
                            isPause = false;
                            pauseSprite.spriteName = "Button_Pause";
                            // The character is a fresh characterClass on every run, so speed, hp,
                            // energy, size and the gun and shield stocks start from that class's
                            // own initial values.
                            character = new characterClass();
                            GameObject objPlayer;
                            objPlayer = null;
                            GameObject targetPanel;
                            targetPanel = panelCharacter;
                            // The player is cloned at panelCharacter's position and then parented
                            // to it, so all later local coordinates for the character are relative
                            // to that panel.
                            objPlayer = ((GameObject)(GameObject.Instantiate(mainCharacter, targetPanel.transform.position, targetPanel.transform.rotation)));
                            objPlayer.transform.parent = targetPanel.transform;
                            // Local origin, no rotation, and scale 1.5 on x and y. While floating,
                            // Update later rewrites the scale as 1 + sizeScale.
                            moveObj(objPlayer, new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.5f, 1.5f, 1));
                            character.theObject = objPlayer;
                            character.theObject.SetActiveRecursively(true);
                            GameObject chSprite;
                            // Child order is relied on: child 0 holds the UISprite used for every
                            // character frame, and child 1 is the rotor that spins and hides.
                            chSprite = objPlayer.transform.GetChild(0).gameObject;
                            character.theSprite = ((UISprite)(chSprite.GetComponent("UISprite")));
                            character.theState = chrState.Idle;
                            character.theSprite.spriteName = "Character_Float01";
                            character.theMode = chrMode.Normal;
                            GameObject chRotor;
                            chRotor = objPlayer.transform.GetChild(1).gameObject;
                            character.theRotor = chRotor;
                            // All timers start now, so the first monster and item spawn checks
                            // each wait out their interval from the start of the run.
                            charMoveTimer = Time.time;
                            charAniTimer = Time.time;
                            spawnMonsTimer = Time.time;
                            spawnItemTimer = Time.time;
                            // New arrays replace the old ones, whose objects wipeStage has already
                            // destroyed on the replay and menu paths. Monsters, items and effects
                            // get 7 slots, shots 3.
                            monsList = new monsterClass[7];
                            monsCounter = 0;
                            itemList = new itemClass[7];
                            itemCounter = 0;
                            effList = new effectClass[7];
                            effCounter = 0;
                            fireList = new fireClass[3];
                            fireCounter = 0;
                            // difficulty is set to 1 and then recomputed by scoreUpdate from score
                            // 0, which also gives 1 and resets the score label.
                            difficulty = 1;
                            score = 0;
                            scoreUpdate();
                            endingType = 0;
                            endingState = 0;
                        }
                        else
                        {
                            // The stage stays visible behind the end panel. A score equal to the
                            // stored best also counts and is saved; the float score is cast to
                            // int, so 123.9 would be stored as 123.
                            if (state == gState.GameEnd)
                            {
                                panelOpening.SetActiveRecursively(false);
                                panelMainMenu.SetActiveRecursively(false);
                                panelTutorial.SetActiveRecursively(false);
                                panelGamePlay.SetActiveRecursively(false);
                                panelStage.SetActiveRecursively(true);
                                panelPause.SetActiveRecursively(false);
                                panelEnd.SetActiveRecursively(true);
                                isPause = false;
                                if (score >= gameData.saveScore)
                                {
                                    gameData.saveScore = ((int)score);
                                    gameManager.Get().saveGame();
                                    // The score is uploaded only on iOS, through gameManager's
                                    // gcMan.
                                    if (gameManager.currentOS == OS.iOS)
                                    {
                                        gameManager.Get().gcMan.uploadScore(((int)score));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Tilt input from the caller's acceleration values; any platform other than iOS or Android
    /// returns at once. On the calibration screen it moves the marker one unit per axis per call
    /// while tilt is outside the thresholds. During play it moves the character with the same steps
    /// and limits as controlCharacter, but both axes can move in one call.
    /// </summary>
    public virtual void accelControl(float accX, float accY, float accZ)
    {
        float acmX;
        acmX = default(float);
        float acmY;
        acmY = default(float);
        if (gameManager.currentOS == OS.iOS)
        {
            acmX = accX;
            acmY = accY;
        }
        else
        {
            if (gameManager.currentOS == OS.Android)
            {
                acmX = accX;
                acmY = accY;
            }
            else
            {
                return;
            }
        }
        // Left and right are exclusive here, as are up and down, so the marker moves at most one
        // unit on each axis per call.
        if (gameState == gState.Calibrate)
        {
            if (acmX < gameData.leftValue)
            {
                calibrateHead.transform.localPosition = new Vector3(calibrateHead.transform.localPosition.x - 1, calibrateHead.transform.localPosition.y, calibrateHead.transform.localPosition.z);
            }
            else
            {
                if (acmX > gameData.rightValue)
                {
                    calibrateHead.transform.localPosition = new Vector3(calibrateHead.transform.localPosition.x + 1, calibrateHead.transform.localPosition.y, calibrateHead.transform.localPosition.z);
                }
            }
            if (acmY > gameData.upValue)
            {
                calibrateHead.transform.localPosition = new Vector3(calibrateHead.transform.localPosition.x, calibrateHead.transform.localPosition.y + 1, calibrateHead.transform.localPosition.z);
            }
            else
            {
                if (acmY < gameData.downValue)
                {
                    calibrateHead.transform.localPosition = new Vector3(calibrateHead.transform.localPosition.x, calibrateHead.transform.localPosition.y - 1, calibrateHead.transform.localPosition.z);
                }
            }
        }
        else
        {
            if (gameState == gState.GamePlay)
            {
                // No movement while paused, shooting or injured. Update ends shooting after 0.8 s,
                // and ends injury when the stun time runs out.
                if (isPause)
                {
                    return;
                }
                if (character.theMode == chrMode.Shoot)
                {
                    return;
                }
                if (character.theMode == chrMode.Injured)
                {
                    return;
                }
                // Only an idle or floating character moves; Die and the hit states fall through
                // untouched.
                if (character.theState == chrState.Idle || character.theState == chrState.FloatLeft || character.theState == chrState.FloatRight)
                {
                    // The horizontal step is speed + energy/100*5, so energy adds up to 5 units:
                    // with energy 40 the step is speed + 2, and with 100 it is speed + 5.
                    if (acmX < gameData.leftValue)
                    {
                        // The sprite resets to the first float frame only on a change of direction
                        // in Normal mode, so Update's frame flip starts from a known frame.
                        if (character.theState != chrState.FloatLeft)
                        {
                            if (character.theMode == chrMode.Normal)
                            {
                                character.theSprite.spriteName = "Character_Float01";
                            }
                        }
                        character.theState = chrState.FloatLeft;
                        character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x - (character.speed + character.energy / 100 * 5), character.theObject.transform.localPosition.y, character.theObject.transform.localPosition.z);
                        // The clamp works in world space. The left limit is 30 screen pixels in
                        // from the edge, converted through the UI camera, so it holds at any
                        // resolution.
                        if (character.theObject.transform.position.x < ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(30, 0, 0)).x)
                        {
                            character.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(30, 0, 0)).x, character.theObject.transform.position.y, character.theObject.transform.position.z);
                        }
                    }
                    if (acmX > gameData.rightValue)
                    {
                        // While isPush is set, rightward tilt returns from the whole method, so
                        // vertical tilt in the same call is dropped too.
                        if (character.isPush == true)
                        {
                            return;
                        }
                        if (character.theState != chrState.FloatRight)
                        {
                            if (character.theMode == chrMode.Normal)
                            {
                                character.theSprite.spriteName = "Character_Float01";
                            }
                        }
                        character.theState = chrState.FloatRight;
                        character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x + (character.speed + character.energy / 100 * 5), character.theObject.transform.localPosition.y, character.theObject.transform.localPosition.z);
                        if (character.theObject.transform.position.x > ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width - 30), 0, 0)).x)
                        {
                            character.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width - 30), 0, 0)).x, character.theObject.transform.position.y, character.theObject.transform.position.z);
                        }
                    }
                    // Vertical moves use speed alone, without the energy bonus, and are clamped to
                    // local y between -250 and 250.
                    if (acmY > gameData.upValue)
                    {
                        character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y + character.speed, character.theObject.transform.localPosition.z);
                        if (character.theObject.transform.localPosition.y > 250)
                        {
                            character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, 250, character.theObject.transform.localPosition.z);
                        }
                    }
                    if (acmY < gameData.downValue)
                    {
                        character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y - character.speed, character.theObject.transform.localPosition.z);
                        if (character.theObject.transform.localPosition.y < -250)
                        {
                            character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, -250, character.theObject.transform.localPosition.z);
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Button input: 1 is left, 2 right, 3 up and 4 down, and any other value does nothing. It
    /// applies the same guards, step sizes and limits as the play branch of accelControl, but moves
    /// along one axis per call and works on any platform.
    /// </summary>
    public virtual void controlCharacter(int direction)
    {
        if (gameState != gState.GamePlay)
        {
            return;
        }
        if (isPause)
        {
            return;
        }
        if (character.theMode == chrMode.Shoot)
        {
            return;
        }
        if (character.theMode == chrMode.Injured)
        {
            return;
        }
        if (character.theState == chrState.Idle || character.theState == chrState.FloatLeft || character.theState == chrState.FloatRight)
        {
            // Left uses the energy-boosted step and the 30-pixel screen limit; accelControl shows
            // the step worked through with numbers.
            if (direction == 1)
            {
                if (character.theState != chrState.FloatLeft)
                {
                    if (character.theMode == chrMode.Normal)
                    {
                        character.theSprite.spriteName = "Character_Float01";
                    }
                }
                character.theState = chrState.FloatLeft;
                character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x - (character.speed + character.energy / 100 * 5), character.theObject.transform.localPosition.y, character.theObject.transform.localPosition.z);
                if (character.theObject.transform.position.x < ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(30, 0, 0)).x)
                {
                    character.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(30, 0, 0)).x, character.theObject.transform.position.y, character.theObject.transform.position.z);
                }
            }
            else
            {
                if (direction == 2)
                {
                    // isPush blocks moving right only.
                    if (character.isPush == true)
                    {
                        return;
                    }
                    if (character.theState != chrState.FloatRight)
                    {
                        if (character.theMode == chrMode.Normal)
                        {
                            character.theSprite.spriteName = "Character_Float01";
                        }
                    }
                    character.theState = chrState.FloatRight;
                    character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x + (character.speed + character.energy / 100 * 5), character.theObject.transform.localPosition.y, character.theObject.transform.localPosition.z);
                    if (character.theObject.transform.position.x > ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width - 30), 0, 0)).x)
                    {
                        character.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width - 30), 0, 0)).x, character.theObject.transform.position.y, character.theObject.transform.position.z);
                    }
                }
                else
                {
                    // Up and down do not change theState, so the float direction stays whatever it
                    // was.
                    if (direction == 3)
                    {
                        character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y + character.speed, character.theObject.transform.localPosition.z);
                        if (character.theObject.transform.localPosition.y > 250)
                        {
                            character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, 250, character.theObject.transform.localPosition.z);
                        }
                    }
                    else
                    {
                        if (direction == 4)
                        {
                            character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y - character.speed, character.theObject.transform.localPosition.z);
                            if (character.theObject.transform.localPosition.y < -250)
                            {
                                character.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x, -250, character.theObject.transform.localPosition.z);
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Fires one shot when energy is at least 25, the mode is Normal, a gun is in stock and fewer
    /// than 3 shots are in flight. It spends 25 energy and one gun, switches to Shoot mode, which
    /// blocks movement until Update returns it to Normal after 0.8 s, and appends the shot at
    /// fireCounter.
    /// </summary>
    public virtual void shootOn()
    {
        GameObject objFire;
        objFire = null;
        GameObject targetPanel;
        targetPanel = panelGameObject;
        if (character.energy >= 25 && character.theMode == chrMode.Normal && character.gunLeft > 0 && fireCounter < 3)
        {
            character.theMode = chrMode.Shoot;
            character.energy = character.energy - 25;
            character.gunLeft = character.gunLeft - 1;
            if (!(character.energy >= 0))
            {
                character.energy = 0;
            }
            // The timers restart so Update's shoot animation runs its 0 to 0.3 s and 0.3 to 0.8 s
            // phases from this moment.
            charMoveTimer = Time.time;
            charAniTimer = Time.time;
            newFire = new fireClass();
            objFire = ((GameObject)(GameObject.Instantiate(fire, targetPanel.transform.position, targetPanel.transform.rotation)));
            objFire.transform.parent = targetPanel.transform;
            newFire.theObject = objFire;
            // The shot starts 80 units right of and 20 units below the character's local position.
            newFire.theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x + 80, newFire.theObject.transform.localPosition.y, newFire.theObject.transform.localPosition.z);
            newFire.theObject.transform.localPosition = new Vector3(newFire.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y - 20, newFire.theObject.transform.localPosition.z);
            moveObj(newFire.theObject, new Vector3(newFire.theObject.transform.localPosition.x, newFire.theObject.transform.localPosition.y, newFire.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
            BoxCollider fireCollider;
            fireCollider = ((BoxCollider)(newFire.theObject.GetComponent(typeof(BoxCollider))));
            newFire.sizeScale = character.sizeScale;
            // The collider grows with size as 85 + 85*(sizeScale/100). At the sizeScale cap of 0.5
            // this is 85.425 on x and y, and depth stays 30.
            fireCollider.size = new Vector3(85 + 85 * (newFire.sizeScale / 100), 85 + 85 * (newFire.sizeScale / 100), 30);
            newFire.movTimer = Time.time;
            newFire.aniTimer = Time.time;
            // Stored at the counter index before the counter advances; the earlier check that
            // fireCounter is below 3 keeps the index inside the 3-slot array.
            fireList[fireCounter] = newFire;
            fireCounter += 1;
            if (gameData.music == true)
            {
                AudioSource.PlayClipAtPoint(seShoot, gameManager.Get().UICamera.transform.position, 1);
            }
        }
    }
    
    /// <summary>
    /// Raises the shield when energy is full (100), the mode is Normal and a shield is in stock.
    /// While it is up, Update drains 0.3 energy per frame and returns to Normal at 0, dealItem adds
    /// no energy, and dealMonster knocks monsters away for points instead of hurting the character.
    /// </summary>
    public virtual void shieldOn()
    {
        if (character.energy >= 100 && character.theMode == chrMode.Normal && character.shieldLeft > 0)
        {
            character.theMode = chrMode.Shield;
            character.shieldLeft = character.shieldLeft - 1;
            character.theSprite.spriteName = "Character_Shield01";
            // The rotor moves to x 2 to match the first shield frame; Update then alternates it
            // between 2 and -1 as the shield frames flip.
            character.theRotor.transform.localPosition = new Vector3(2, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
        }
    }
    
    /// <summary>
    /// Creates at most one item. With event 0 the kind is random; with event 1 it is a gun (choice
    /// 18) or a shield (choice 19). The item gets the Float state, its first sprite frame and fresh
    /// timers, and is written at itemCounter; the counter then advances only if a case ran.
    /// </summary>
    public virtual void spawnItem(int @event)
    {
        int rng;
        rng = default(int);
        int choice;
        choice = default(int);
        GameObject objItem;
        objItem = null;
        GameObject targetPanel;
        targetPanel = panelGameObject;
        GameObject spriteObj;
        spriteObj = null;
        float probValue;
        // Upper bound of the random draw. It is also the test for whether a case ran, since choice
        // 99 lies above it.
        probValue = 19f;
        // Past the limit, choice 99 matches no case, so nothing is created and the counter is left
        // alone.
        if (itemCounter > 7)
        {
            choice = 99;
        }
        else
        {
            if (@event == 0)
            {
                // Rounding a uniform draw over 1 to 19 gives the end values half weight: 1 and 19
                // each come up 0.5/18 of the time, and 2 to 18 each 1/18. So candy 1 (choices 1 to
                // 3) gets 2.5/18, candies 2 to 4 and the ice cream 3/18 each, love 2/18, gun 1/18
                // and shield 0.5/18.
                choice = ((int)(Mathf.Round(Random.Range(1f, probValue))));
            }
            else
            {
                if (@event == 1)
                {
                    // Rounded draw from 1 to 20. Values 1 to 12 come from the interval [1, 12.5),
                    // so a gun is chosen with probability 11.5/19, about 61 percent, and a shield
                    // otherwise.
                    rng = ((int)(Mathf.Round(Random.Range(1f, 20f))));
                    if (rng < 13)
                    {
                        choice = 18;
                    }
                    else
                    {
                        choice = 19;
                    }
                }
            }
        }
        switch (choice)
        {
            case 1:
            case 2:
            case 3:
            {
                newItem = new itemClass(1);
                objItem = ((GameObject)(GameObject.Instantiate(candy01, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                // Starts just off the right edge: 30 screen pixels beyond the width, converted to
                // world x, with a random local y between -300 and 300 set next.
                newItem.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x, newItem.theObject.transform.position.y, newItem.theObject.transform.position.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, rng, newItem.theObject.transform.localPosition.z);
                // moveObj rewrites the same local position and also resets rotation to zero and
                // scale to 1, replacing whatever transform the prefab carried.
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                // Child 0 of every item prefab must hold the UISprite, whose frame Update swaps by
                // name.
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Candy01_01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
            case 4:
            case 5:
            case 6:
            {
                newItem = new itemClass(2);
                objItem = ((GameObject)(GameObject.Instantiate(candy02, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                newItem.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x, newItem.theObject.transform.position.y, newItem.theObject.transform.position.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, rng, newItem.theObject.transform.localPosition.z);
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Candy02_01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
            case 7:
            case 8:
            case 9:
            {
                newItem = new itemClass(3);
                objItem = ((GameObject)(GameObject.Instantiate(candy03, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                newItem.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x, newItem.theObject.transform.position.y, newItem.theObject.transform.position.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, rng, newItem.theObject.transform.localPosition.z);
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Candy03_01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
            case 10:
            case 11:
            case 12:
            {
                newItem = new itemClass(4);
                objItem = ((GameObject)(GameObject.Instantiate(candy04, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                newItem.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x, newItem.theObject.transform.position.y, newItem.theObject.transform.position.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, rng, newItem.theObject.transform.localPosition.z);
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Candy04_01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
            case 13:
            case 14:
            case 15:
            {
                newItem = new itemClass(5);
                objItem = ((GameObject)(GameObject.Instantiate(iceCream, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                // The ice cream enters from the top instead, at a random local x between -300 and
                // 300 and local y 360; Update makes it fall.
                newItem.theObject.transform.localPosition = new Vector3(rng, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, 360, newItem.theObject.transform.localPosition.z);
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Candy05_01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
            case 16:
            case 17:
            {
                newItem = new itemClass(6);
                objItem = ((GameObject)(GameObject.Instantiate(love, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                // Power-ups start 70 screen pixels past the right edge, further out than the
                // candies.
                newItem.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 70), 0, 0)).x, newItem.theObject.transform.position.y, newItem.theObject.transform.position.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, rng, newItem.theObject.transform.localPosition.z);
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Power_Life01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
            case 18:
            {
                newItem = new itemClass(7);
                objItem = ((GameObject)(GameObject.Instantiate(gun, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                newItem.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 70), 0, 0)).x, newItem.theObject.transform.position.y, newItem.theObject.transform.position.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, rng, newItem.theObject.transform.localPosition.z);
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Power_Fire01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
            case 19:
            {
                newItem = new itemClass(8);
                objItem = ((GameObject)(GameObject.Instantiate(shield, targetPanel.transform.position, targetPanel.transform.rotation)));
                objItem.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newItem.theObject = objItem;
                newItem.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 70), 0, 0)).x, newItem.theObject.transform.position.y, newItem.theObject.transform.position.z);
                newItem.theObject.transform.localPosition = new Vector3(newItem.theObject.transform.localPosition.x, rng, newItem.theObject.transform.localPosition.z);
                moveObj(newItem.theObject, new Vector3(newItem.theObject.transform.localPosition.x, newItem.theObject.transform.localPosition.y, newItem.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objItem.transform.GetChild(0).gameObject;
                newItem.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newItem.theState = itemState.Float;
                newItem.theSprite.spriteName = "Power_Shield01";
                newItem.movTimer = Time.time;
                newItem.aniTimer = Time.time;
                itemList[itemCounter] = newItem;
                break;
            }
        }
        // The counter advances only when a case stored an item; choice 99 leaves the slot free.
        if (choice <= probValue)
        {
            itemCounter += 1;
        }
    }
    
    /// <summary>
    /// Makes at most one monster per call. A first draw decides whether anything spawns, and a
    /// second picks the kind from a range that widens with difficulty. The monster is stored at
    /// monsCounter in the Action state, and the counter advances only if a case ran.
    /// </summary>
    public virtual void spawnMonster()
    {
        int rng;
        rng = default(int);
        int choice;
        choice = default(int);
        GameObject objMonster;
        objMonster = null;
        GameObject targetPanel;
        targetPanel = panelGameObject;
        GameObject spriteObj;
        spriteObj = null;
        float result;
        // Upper bound of the kind draw: 8 at difficulty 1, rising to 11 at difficulty 4. At
        // difficulty 1 the fish cases (9 and up) cannot be drawn.
        result = 8f + (difficulty - 1);
        if (monsCounter > 7)
        {
            choice = 99;
        }
        else
        {
            // difficulty/2 is integer division: 0 at difficulty 1, 1 at 2 and 3, and 2 at 4,
            // giving draws over 1 to 10, 1 to 9 or 1 to 8. Rounded values up to 6 come from [1,
            // 6.5), so a monster appears with probability 5.5/9 (about 61 percent), 5.5/8 (about
            // 69) or 5.5/7 (about 79).
            rng = ((int)(Mathf.Round(Random.Range(1f, 10f - difficulty / 2))));
            if (rng <= 6)
            {
                // Kind by rounded draw: 1 to 3 scissors, 4 to 6 bomb, 7 and 8 missile, 9 and up
                // fish. At difficulty 2 the top value 9 is a half-weight end value, so fish are
                // rare until difficulty rises.
                choice = ((int)(Mathf.Round(Random.Range(1f, result))));
            }
            else
            {
                choice = 99;
            }
        }
        switch (choice)
        {
            case 1:
            case 2:
            case 3:
            {
                newMons = new monsterClass(1);
                objMonster = ((GameObject)(GameObject.Instantiate(scissors, targetPanel.transform.position, targetPanel.transform.rotation)));
                objMonster.transform.parent = targetPanel.transform;
                // Scissors start at the top (local y 380) over the right half, x from 0 to 300,
                // and Update sends them down and left together.
                rng = ((int)(Mathf.Round(Random.Range(0f, 300f))));
                newMons.theObject = objMonster;
                newMons.theObject.transform.localPosition = new Vector3(rng, newMons.theObject.transform.localPosition.y, newMons.theObject.transform.localPosition.z);
                newMons.theObject.transform.localPosition = new Vector3(newMons.theObject.transform.localPosition.x, 380, newMons.theObject.transform.localPosition.z);
                moveObj(newMons.theObject, new Vector3(newMons.theObject.transform.localPosition.x, newMons.theObject.transform.localPosition.y, newMons.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objMonster.transform.GetChild(0).gameObject;
                newMons.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newMons.theState = monsState.Action;
                newMons.theSprite.spriteName = "Scissors";
                newMons.movTimer = Time.time;
                newMons.aniTimer = Time.time;
                monsList[monsCounter] = newMons;
                break;
            }
            case 4:
            case 5:
            case 6:
            {
                newMons = new monsterClass(2);
                objMonster = ((GameObject)(GameObject.Instantiate(bomb, targetPanel.transform.position, targetPanel.transform.rotation)));
                objMonster.transform.parent = targetPanel.transform;
                // Bombs start at the top anywhere from x -300 to 300 and fall straight down.
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newMons.theObject = objMonster;
                newMons.theObject.transform.localPosition = new Vector3(rng, newMons.theObject.transform.localPosition.y, newMons.theObject.transform.localPosition.z);
                newMons.theObject.transform.localPosition = new Vector3(newMons.theObject.transform.localPosition.x, 380, newMons.theObject.transform.localPosition.z);
                moveObj(newMons.theObject, new Vector3(newMons.theObject.transform.localPosition.x, newMons.theObject.transform.localPosition.y, newMons.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objMonster.transform.GetChild(0).gameObject;
                newMons.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newMons.theState = monsState.Action;
                newMons.theSprite.spriteName = "Bomb";
                newMons.movTimer = Time.time;
                newMons.aniTimer = Time.time;
                monsList[monsCounter] = newMons;
                break;
            }
            case 7:
            case 8:
            {
                newMons = new monsterClass(3);
                objMonster = ((GameObject)(GameObject.Instantiate(missile, targetPanel.transform.position, targetPanel.transform.rotation)));
                objMonster.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newMons.theObject = objMonster;
                // Missiles and fish enter 30 screen pixels past the right edge at a random local y
                // between -300 and 300.
                newMons.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x, newMons.theObject.transform.position.y, newMons.theObject.transform.position.z);
                newMons.theObject.transform.localPosition = new Vector3(newMons.theObject.transform.localPosition.x, rng, newMons.theObject.transform.localPosition.z);
                moveObj(newMons.theObject, new Vector3(newMons.theObject.transform.localPosition.x, newMons.theObject.transform.localPosition.y, newMons.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objMonster.transform.GetChild(0).gameObject;
                newMons.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newMons.theState = monsState.Action;
                newMons.theSprite.spriteName = "Missile";
                newMons.movTimer = Time.time;
                newMons.aniTimer = Time.time;
                monsList[monsCounter] = newMons;
                break;
            }
            case 9:
            case 10:
            case 11:
            case 12:
            {
                newMons = new monsterClass(4);
                objMonster = ((GameObject)(GameObject.Instantiate(fish, targetPanel.transform.position, targetPanel.transform.rotation)));
                objMonster.transform.parent = targetPanel.transform;
                rng = ((int)(Mathf.Round(Random.Range(-300f, 300f))));
                newMons.theObject = objMonster;
                newMons.theObject.transform.position = new Vector3(((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x, newMons.theObject.transform.position.y, newMons.theObject.transform.position.z);
                newMons.theObject.transform.localPosition = new Vector3(newMons.theObject.transform.localPosition.x, rng, newMons.theObject.transform.localPosition.z);
                moveObj(newMons.theObject, new Vector3(newMons.theObject.transform.localPosition.x, newMons.theObject.transform.localPosition.y, newMons.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objMonster.transform.GetChild(0).gameObject;
                newMons.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newMons.theState = monsState.Action;
                newMons.theSprite.spriteName = "Fish";
                newMons.movTimer = Time.time;
                newMons.aniTimer = Time.time;
                monsList[monsCounter] = newMons;
                // Only the fish plays a sound when it spawns.
                if (gameData.music == true)
                {
                    AudioSource.PlayClipAtPoint(seShout, gameManager.Get().UICamera.transform.position, 1);
                }
                break;
            }
        }
        // When spawning is skipped, choice is 99, which is above result, so the counter stays.
        if (choice <= result)
        {
            monsCounter += 1;
        }
    }
    
    /// <summary>
    /// Collision handler that receives the touched collider and the object whose trigger fired. If
    /// that object is the player, it looks up the touched item or monster; otherwise it treats the
    /// object as a shot and looks for a monster the shot hit. A player who is bitten, stunned or
    /// dead is ignored, but a hurt player (GetHurt) can still collect items and be hit.
    /// </summary>
    public virtual void TriggerEnter(Collider stuffHit, GameObject hitter)
    {
        int id;
        if (hitter.gameObject == character.theObject)
        {
            Debug.Log((("ENTER and mode == ") + (character.theMode)));
            Debug.Log((("hitter.gameObject = ") + (hitter.gameObject)));
            Debug.Log((("stuffHit.gameObject = ") + (stuffHit.gameObject)));
            if (character.theState == chrState.GetBite || character.theState == chrState.GetStun || character.theState == chrState.Die)
            {
                return;
            }
            // Linear search over every item slot, including empty ones. A match is handled, and
            // setting id to 100, past the array length, ends the loop.
            for (id = 0; id < itemList.Length; id++)
            {
                if (!(itemList[id] == null))
                {
                    if (itemList[id].theObject == stuffHit.gameObject)
                    {
                        // dealItem destroys the item and shifts later slots down, so the loop
                        // stops here instead of reading the shifted entries.
                        dealItem(id);
                        id = 100;
                    }
                }
            }
            // Monsters that are already flying away or biting are matched but not handled, so
            // touching them again has no effect; id = 100 ends the search in both cases.
            for (id = 0; id < monsList.Length; id++)
            {
                if (!(monsList[id] == null))
                {
                    if (monsList[id].theObject == stuffHit.gameObject)
                    {
                        if (monsList[id].theState == monsState.Enter || monsList[id].theState == monsState.Action)
                        {
                            dealMonster(id);
                        }
                        id = 100;
                    }
                }
            }
        }
        else
        {
            // Shot branch: find the shot by its object, then the monster by the touched collider.
            // Only entering or active monsters count; hitMonster scores and launches the monster,
            // destroyFire removes the shot, and both loops end when their indexes are set to 100.
            for (int i = 0; i < fireList.Length; i++)
            {
                if (!(fireList[i] == null))
                {
                    if (fireList[i].theObject == hitter.gameObject)
                    {
                        for (id = 0; id < monsList.Length; id++)
                        {
                            if (!(monsList[id] == null))
                            {
                                if (monsList[id].theObject == stuffHit.gameObject)
                                {
                                    if (monsList[id].theState == monsState.Enter || monsList[id].theState == monsState.Action)
                                    {
                                        hitMonster(id);
                                        destroyFire(i);
                                        i = 100;
                                        id = 100;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Applies a collected item of type 1 to 8 and then removes it. It plays the pickup sound,
    /// grows the character, adds hp, score and energy, adds to the gun or shield stock for types 7
    /// and 8, and spawns a star where the item was. Items of any other type are ignored and left in
    /// place.
    /// </summary>
    public virtual void dealItem(int id)
    {
        GameObject objEff;
        objEff = null;
        GameObject targetPanel;
        targetPanel = panelEffect;
        GameObject spriteObj;
        spriteObj = null;
        if (itemList[id].type >= 1 && itemList[id].type <= 8)
        {
            if (gameData.music == true)
            {
                if (itemList[id].type >= 1 && itemList[id].type <= 6)
                {
                    AudioSource.PlayClipAtPoint(seGetCandy, gameManager.Get().UICamera.transform.position, 1);
                }
                else
                {
                    if (itemList[id].type >= 7 && itemList[id].type <= 8)
                    {
                        AudioSource.PlayClipAtPoint(seGetItem, gameManager.Get().UICamera.transform.position, 1);
                    }
                }
            }
            // Size grows by 0.05 per pickup up to 0.5; from 0.48, for example, it becomes 0.53 and
            // is clamped to 0.5. Update draws the character at scale 1 + sizeScale, so at most
            // 1.5.
            character.sizeScale = character.sizeScale + 0.05f;
            if (character.sizeScale > 0.5f)
            {
                character.sizeScale = 0.5f;
            }
            BoxCollider chCollider;
            chCollider = ((BoxCollider)(character.theObject.GetComponent(typeof(BoxCollider))));
            // The collider follows size as base*(1 + sizeScale/100); at 0.5 that is 100.5 by
            // 135.675.
            chCollider.size = new Vector3(100 + 100 * (character.sizeScale / 100), 135 + 135 * (character.sizeScale / 100), 30);
            // hp rises by the item's recover value and is capped at 100.
            character.hp = character.hp + itemList[id].recover;
            if (character.hp >= 100)
            {
                character.hp = 100;
            }
            score += itemList[id].point;
            scoreUpdate();
            // While the shield is up, items add no energy, so pickups do not offset the shield's
            // drain. Energy is capped at 100 either way.
            if (character.theMode != chrMode.Shield)
            {
                character.energy = character.energy + itemList[id].power;
            }
            if (character.energy >= 100)
            {
                character.energy = 100;
            }
            // Gun and shield stocks rise by one up to 9. A pickup at 9 still scores and heals but
            // adds no stock.
            if (itemList[id].type == 7 && character.gunLeft < 9)
            {
                character.gunLeft = character.gunLeft + 1;
            }
            if (itemList[id].type == 8 && character.shieldLeft < 9)
            {
                character.shieldLeft = character.shieldLeft + 1;
            }
            // The star is skipped when 7 effects are already live; the item is removed either way.
            if (effCounter < 7)
            {
                newEff = new effectClass(1);
                objEff = ((GameObject)(GameObject.Instantiate(effStar, targetPanel.transform.position, targetPanel.transform.rotation)));
                objEff.transform.parent = targetPanel.transform;
                newEff.theObject = objEff;
                newEff.theObject.transform.localPosition = new Vector3(itemList[id].theObject.transform.localPosition.x, newEff.theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z);
                newEff.theObject.transform.localPosition = new Vector3(newEff.theObject.transform.localPosition.x, itemList[id].theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z);
                moveObj(newEff.theObject, new Vector3(newEff.theObject.transform.localPosition.x, newEff.theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                spriteObj = objEff.transform.GetChild(0).gameObject;
                newEff.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                newEff.theSprite.spriteName = "Effect_Star";
                newEff.movTimer = Time.time;
                newEff.aniTimer = Time.time;
                effList[effCounter] = newEff;
                effCounter += 1;
            }
            // The item is removed last because the star above copies its position.
            destroyItem(id);
        }
    }
    
    /// <summary>
    /// Resolves contact with monster id. Under a shield the monster is sent flying and its points
    /// are scored with no harm done. Otherwise the character becomes Injured and loses all growth,
    /// and the monster type sets the reaction: 1 hurts and stays, 2 and 3 stun, explode and are
    /// removed, and 4 bites and latches on. Each reaction sets stun from the monster's amount and
    /// subtracts its damage, clamping hp at 0.
    /// </summary>
    public virtual void dealMonster(int id)
    {
        GameObject objEff;
        objEff = null;
        GameObject targetPanel;
        targetPanel = panelEffect;
        GameObject spriteObj;
        spriteObj = null;
        if (character.theMode == chrMode.Shield)
        {
            monsList[id].theState = monsState.Flying;
            // style is the per-frame vertical drift used by Update's Flying movement, a whole
            // number from -30 to 30.
            monsList[id].style = ((int)(Mathf.Round(Random.Range(-30f, 30f))));
            monsList[id].movTimer = Time.time;
            monsList[id].aniTimer = Time.time;
            score += monsList[id].point;
            scoreUpdate();
        }
        else
        {
            if (character.theMode != chrMode.Shield)
            {
                character.theMode = chrMode.Injured;
                // Injury undoes all growth: sizeScale 0, scale 1 and the base collider of 100 by
                // 135.
                character.sizeScale = 0;
                character.theObject.transform.localScale = new Vector3(1, character.theObject.transform.localScale.y, character.theObject.transform.localScale.z);
                character.theObject.transform.localScale = new Vector3(character.theObject.transform.localScale.x, 1, character.theObject.transform.localScale.z);
                BoxCollider chCollider;
                chCollider = ((BoxCollider)(character.theObject.GetComponent(typeof(BoxCollider))));
                chCollider.size = new Vector3(100, 135, 30);
                // Scissors: the character is hurt for stun seconds, and the scissors are not
                // removed but keep moving in Update.
                if (monsList[id].type == 1)
                {
                    if (gameData.music == true)
                    {
                        AudioSource.PlayClipAtPoint(seHitHurt, gameManager.Get().UICamera.transform.position, 1);
                    }
                    character.theState = chrState.GetHurt;
                    character.theSprite.spriteName = "Character_Injured02";
                    charMoveTimer = Time.time;
                    charAniTimer = Time.time;
                    // Once stun seconds have passed from charMoveTimer, Update returns the
                    // character to Idle, or ends the game if hp is 0.
                    character.stun = monsList[id].amount;
                    character.hp = character.hp - monsList[id].damage;
                    if (!(character.hp > 0))
                    {
                        character.hp = 0;
                    }
                }
                else
                {
                    if (monsList[id].type == 2)
                    {
                        if (gameData.music == true)
                        {
                            AudioSource.PlayClipAtPoint(seHitBomb, gameManager.Get().UICamera.transform.position, 1);
                        }
                        character.theState = chrState.GetStun;
                        character.theSprite.spriteName = "Character_Injured01";
                        charMoveTimer = Time.time;
                        charAniTimer = Time.time;
                        character.stun = monsList[id].amount;
                        // An explosion effect appears at the monster's position, only while fewer
                        // than 7 effects are live.
                        if (effCounter < 7)
                        {
                            newEff = new effectClass(2);
                            objEff = ((GameObject)(GameObject.Instantiate(effExplode, targetPanel.transform.position, targetPanel.transform.rotation)));
                            objEff.transform.parent = targetPanel.transform;
                            newEff.theObject = objEff;
                            newEff.theObject.transform.localPosition = new Vector3(monsList[id].theObject.transform.localPosition.x, newEff.theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z);
                            newEff.theObject.transform.localPosition = new Vector3(newEff.theObject.transform.localPosition.x, monsList[id].theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z);
                            moveObj(newEff.theObject, new Vector3(newEff.theObject.transform.localPosition.x, newEff.theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                            spriteObj = objEff.transform.GetChild(0).gameObject;
                            newEff.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                            newEff.theSprite.spriteName = "Effect_Explode";
                            newEff.movTimer = Time.time;
                            newEff.aniTimer = Time.time;
                            effList[effCounter] = newEff;
                            effCounter += 1;
                        }
                        character.hp = character.hp - monsList[id].damage;
                        // The monster is removed only after the effect has copied its position and
                        // its damage has been read.
                        destroyMonster(id);
                        if (!(character.hp > 0))
                        {
                            character.hp = 0;
                        }
                    }
                    else
                    {
                        if (monsList[id].type == 3)
                        {
                            if (gameData.music == true)
                            {
                                AudioSource.PlayClipAtPoint(seHitBomb, gameManager.Get().UICamera.transform.position, 1);
                            }
                            character.theState = chrState.GetStun;
                            character.theSprite.spriteName = "Character_Injured01";
                            charMoveTimer = Time.time;
                            charAniTimer = Time.time;
                            character.stun = monsList[id].amount;
                            if (effCounter < 7)
                            {
                                newEff = new effectClass(2);
                                objEff = ((GameObject)(GameObject.Instantiate(effExplode, targetPanel.transform.position, targetPanel.transform.rotation)));
                                objEff.transform.parent = targetPanel.transform;
                                newEff.theObject = objEff;
                                newEff.theObject.transform.localPosition = new Vector3(monsList[id].theObject.transform.localPosition.x, newEff.theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z);
                                newEff.theObject.transform.localPosition = new Vector3(newEff.theObject.transform.localPosition.x, monsList[id].theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z);
                                moveObj(newEff.theObject, new Vector3(newEff.theObject.transform.localPosition.x, newEff.theObject.transform.localPosition.y, newEff.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                spriteObj = objEff.transform.GetChild(0).gameObject;
                                newEff.theSprite = ((UISprite)(spriteObj.GetComponent("UISprite")));
                                newEff.theSprite.spriteName = "Effect_Explode";
                                newEff.movTimer = Time.time;
                                newEff.aniTimer = Time.time;
                                effList[effCounter] = newEff;
                                effCounter += 1;
                            }
                            character.hp = character.hp - monsList[id].damage;
                            destroyMonster(id);
                            if (!(character.hp > 0))
                            {
                                character.hp = 0;
                            }
                        }
                        else
                        {
                            // Fish bite: the fish moves to 90 units right of the character at the
                            // same height and switches to Biting. Update releases it into Flying
                            // once its amount in seconds has passed from this moment.
                            if (monsList[id].type == 4)
                            {
                                if (gameData.music == true)
                                {
                                    AudioSource.PlayClipAtPoint(seHitHurt, gameManager.Get().UICamera.transform.position, 1);
                                }
                                character.theState = chrState.GetBite;
                                character.theSprite.spriteName = "Character_Injured02";
                                charMoveTimer = Time.time;
                                charAniTimer = Time.time;
                                monsList[id].theState = monsState.Biting;
                                monsList[id].theObject.transform.localPosition = new Vector3(character.theObject.transform.localPosition.x + 90, monsList[id].theObject.transform.localPosition.y, monsList[id].theObject.transform.localPosition.z);
                                monsList[id].theObject.transform.localPosition = new Vector3(monsList[id].theObject.transform.localPosition.x, character.theObject.transform.localPosition.y, monsList[id].theObject.transform.localPosition.z);
                                monsList[id].movTimer = Time.time;
                                monsList[id].aniTimer = Time.time;
                                character.stun = monsList[id].amount;
                                // If a bite drops hp to 0, the ending waits: Update's immediate
                                // death check skips GetBite, so the game ends when the stun runs
                                // out.
                                character.hp = character.hp - monsList[id].damage;
                                if (!(character.hp > 0))
                                {
                                    character.hp = 0;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Shot hit: the monster flies off with a random vertical drift from -30 to 30 and its points
    /// are added, the same outcome as touching it with the shield up. The monster stays in the
    /// array until Update moves it past the right edge.
    /// </summary>
    public virtual void hitMonster(int id)
    {
        monsList[id].theState = monsState.Flying;
        monsList[id].style = ((int)(Mathf.Round(Random.Range(-30f, 30f))));
        monsList[id].movTimer = Time.time;
        monsList[id].aniTimer = Time.time;
        score += monsList[id].point;
        scoreUpdate();
    }
    
    /// <summary>
    /// Destroys the item's GameObject and keeps itemList packed: one forward pass moves each later
    /// entry down one slot, so removing id 1 from [A, B, C, D] leaves [A, C, D, empty]. The counter
    /// then drops by one and again marks the first free slot that spawnItem writes to.
    /// </summary>
    public virtual void destroyItem(int id)
    {
        Destroy(itemList[id].theObject);
        itemList[id] = null;
        // Callers looping upward continue at id + 1 after a removal, so the entry shifted into
        // slot id is next visited on the following frame.
        for (int i = 0; i < itemList.Length - 1; i++)
        {
            if (itemList[i] == null)
            {
                itemList[i] = itemList[i + 1];
                itemList[i + 1] = null;
            }
        }
        itemCounter -= 1;
    }
    
    /// <summary>
    /// Same packing as destroyItem, applied to monsters.
    /// </summary>
    public virtual void destroyMonster(int id)
    {
        Destroy(monsList[id].theObject);
        monsList[id] = null;
        for (int i = 0; i < monsList.Length - 1; i++)
        {
            if (monsList[i] == null)
            {
                monsList[i] = monsList[i + 1];
                monsList[i + 1] = null;
            }
        }
        monsCounter -= 1;
    }
    
    /// <summary>
    /// Same packing as destroyItem, applied to effects.
    /// </summary>
    public virtual void destroyEffect(int id)
    {
        Destroy(effList[id].theObject);
        effList[id] = null;
        for (int i = 0; i < effList.Length - 1; i++)
        {
            if (effList[i] == null)
            {
                effList[i] = effList[i + 1];
                effList[i + 1] = null;
            }
        }
        effCounter -= 1;
    }
    
    /// <summary>
    /// Same packing as destroyItem, applied to the three shot slots.
    /// </summary>
    public virtual void destroyFire(int id)
    {
        Destroy(fireList[id].theObject);
        fireList[id] = null;
        for (int i = 0; i < fireList.Length - 1; i++)
        {
            if (fireList[i] == null)
            {
                fireList[i] = fireList[i + 1];
                fireList[i + 1] = null;
            }
        }
        fireCounter -= 1;
    }
    
    /// <summary>
    /// Refreshes the score label and derives difficulty from thresholds that must be strictly
    /// exceeded: 100 points still gives 1, 101 gives 2, 301 gives 3 and 601 gives 4. It is called
    /// after every score change.
    /// </summary>
    public virtual void scoreUpdate()
    {
        scoreLabel.text = (("Score: ") + (score));
        if (score > 600)
        {
            difficulty = 4;
        }
        else
        {
            if (score > 300)
            {
                difficulty = 3;
            }
            else
            {
                if (score > 100)
                {
                    difficulty = 2;
                }
                else
                {
                    difficulty = 1;
                }
            }
        }
    }
    
    /// <summary>
    /// Destroys the character, every monster, item, effect and shot, and the ambul object, then
    /// clears the references. The counters are not reset here; entering GamePlay resets them
    /// together with new arrays.
    /// </summary>
    public virtual void wipeStage()
    {
        if (!(character == null))
        {
            Destroy(character.theObject);
        }
        character = null;
        for (int i = 0; i < monsList.Length; i++)
        {
            if (!(monsList[i] == null))
            {
                Destroy(monsList[i].theObject);
            }
            monsList[i] = null;
        }
        for (int i = 0; i < itemList.Length; i++)
        {
            if (!(itemList[i] == null))
            {
                Destroy(itemList[i].theObject);
            }
            itemList[i] = null;
        }
        for (int i = 0; i < effList.Length; i++)
        {
            if (!(effList[i] == null))
            {
                Destroy(effList[i].theObject);
            }
            effList[i] = null;
        }
        for (int i = 0; i < fireList.Length; i++)
        {
            if (!(fireList[i] == null))
            {
                Destroy(fireList[i].theObject);
            }
            fireList[i] = null;
        }
        if (ambul != null)
        {
            Destroy(ambul);
        }
        ambul = null;
    }
    
    /// <summary>
    /// Per-frame driver. The Android back key opens an exit prompt and freezes time. Otherwise, on
    /// the Stage scene only, it runs the opening slideshow, or during play it handles the
    /// character's motion and animation, spawning, the movement of monsters, items, effects and
    /// shots, the hp drain, the gauges, the button hints and the death fall. The main menu,
    /// calibration, tutorial and end screens get no per-frame work here.
    /// </summary>
    public virtual void Update()
    {
        float timer;
        timer = default(float);
        float rng;
        rng = default(float);
        float shortestSpawnInterval;
        // Monster spawn interval in seconds at difficulty 4.
        shortestSpawnInterval = 1.5f;
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            string[] menu;
            menu = new string[]{"Yes","No"};
            // AdManager shows the exit prompt with Yes and No choices, and AdManager.Esc is set
            // alongside it.
            AdManager.BuyConsume("Exit Game", "Are you sure you want to exit?", menu, "");
            AdManager.Esc = true;
            // During play isPause is cleared first, so that pauseGame's toggle always ends in the
            // paused state with the pause panel shown.
            if (gameState == gState.GamePlay)
            {
                if (isPause)
                {
                    isPause = false;
                }
                pauseGame();
            }
            // With timeScale at 0, Time.time stops advancing, so every timer in this class holds
            // still.
            Time.timeScale = 0;
        }
        else
        {
            // The logo scene gets no per-frame work.
            if (gameManager.currentScene == scenes.Logo)
            {
                return;
            }
            if (gameManager.currentScene == scenes.Stage)
            {
                gState state = gameState;
                if (state == gState.Opening)
                {
                    // Opening phases in seconds since openingTimer: 0 to 3 shows Opening01, 3 to 6
                    // Opening02, 6 to 9 Opening03, and past 9 the main menu opens. On the exact
                    // boundary values no branch matches, and the sprite stays unchanged for that
                    // frame.
                    if (!(Time.time - openingTimer <= 0) && !(Time.time - openingTimer >= 3))
                    {
                        openingSprite.spriteName = "Opening01";
                    }
                    else
                    {
                        if (!(Time.time - openingTimer <= 3) && !(Time.time - openingTimer >= 6))
                        {
                            openingSprite.spriteName = "Opening02";
                        }
                        else
                        {
                            if (!(Time.time - openingTimer <= 6) && !(Time.time - openingTimer >= 9))
                            {
                                openingSprite.spriteName = "Opening03";
                            }
                            else
                            {
                                if (!(Time.time - openingTimer <= 9))
                                {
                                    skipOpening();
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (state == gState.MainMenu)
                    {
                        return;
                    }
                    else
                    {
                        if (state == gState.GamePlay)
                        {
                            // Everything below is skipped while paused. Time.time keeps running,
                            // so after resuming the stored time stamps include the paused time.
                            if (isPause)
                            {
                                return;
                            }
                            // Idle or floating: the character bobs 0.5 units up during the first
                            // 1.5 s of each 3 s cycle and down during the second, with the scale
                            // rewritten as 1 + sizeScale. Injured mode and isPush stop the bob.
                            if (character.theState == chrState.Idle || character.theState == chrState.FloatLeft || character.theState == chrState.FloatRight)
                            {
                                if (character.theMode != chrMode.Injured)
                                {
                                    if (!((Time.time - charMoveTimer) % 3 <= 0) && !((Time.time - charMoveTimer) % 3 >= 1.5f) && !character.isPush)
                                    {
                                        moveObj(character.theObject, new Vector3(character.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y + 0.5f, character.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1 + character.sizeScale, 1 + character.sizeScale, 1));
                                    }
                                    else
                                    {
                                        if (!((Time.time - charMoveTimer) % 3 <= 1.5f) && !((Time.time - charMoveTimer) % 3 >= 3) && !character.isPush)
                                        {
                                            moveObj(character.theObject, new Vector3(character.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y - 0.5f, character.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1 + character.sizeScale, 1 + character.sizeScale, 1));
                                        }
                                    }
                                }
                                // The rotor spins by 5 + hp/100*30 degrees per frame: 35 at full
                                // hp, 20 at hp 50 and 5 at hp 0.
                                character.theRotor.SetActiveRecursively(true);
                                character.theRotor.transform.localEulerAngles = new Vector3(character.theRotor.transform.localEulerAngles.x, character.theRotor.transform.localEulerAngles.y, character.theRotor.transform.localEulerAngles.z + (5 + character.hp / 100 * 30));
                                if (character.theRotor.transform.localRotation.eulerAngles.z >= 360)
                                {
                                    character.theRotor.transform.localEulerAngles = new Vector3(character.theRotor.transform.localEulerAngles.x, character.theRotor.transform.localEulerAngles.y, 0);
                                }
                            }
                            else
                            {
                                // Hit states: the rotor is hidden. After stun seconds from
                                // charMoveTimer the mode returns to Normal, and the character
                                // recovers to Idle if hp is above 0; otherwise the ending starts.
                                if (character.theState == chrState.GetBite || character.theState == chrState.GetStun || character.theState == chrState.GetHurt)
                                {
                                    character.theRotor.SetActiveRecursively(false);
                                    if (Time.time - charMoveTimer > character.stun)
                                    {
                                        character.theMode = chrMode.Normal;
                                        if (!(character.hp <= 0))
                                        {
                                            character.theState = chrState.Idle;
                                            character.theSprite.spriteName = "Character_Float01";
                                            character.theRotor.SetActiveRecursively(true);
                                        }
                                        else
                                        {
                                            if (!(character.hp > 0))
                                            {
                                                setEnding(0);
                                            }
                                        }
                                        charMoveTimer = Time.time;
                                        charAniTimer = Time.time;
                                    }
                                }
                            }
                            // The shield costs 0.3 energy per frame: from 100 it lasts 334 frames,
                            // about 5.6 s at 60 frames per second, and then the mode drops back to
                            // Normal.
                            if (character.theMode == chrMode.Shield)
                            {
                                character.energy = character.energy - 0.3f;
                                if (!(character.energy > 0))
                                {
                                    character.energy = 0;
                                    character.theMode = chrMode.Normal;
                                }
                            }
                            // Sprite animation depends first on mode: Normal and Injured animate
                            // by state, Shoot plays its timed frames, and Shield alternates its
                            // two frames.
                            chrMode mode = character.theMode;
                            if (mode == chrMode.Normal || mode == chrMode.Injured)
                            {
                                chrState characterState = character.theState;
                                switch (characterState)
                                {
                                    case chrState.Idle:
                                    case chrState.FloatLeft:
                                    case chrState.FloatRight:
                                    {
                                        if (!(Time.time - charAniTimer <= 0.6f) && !character.isPush)
                                        {
                                            // Float frames alternate every 0.6 s, with the rotor
                                            // offset to match. Any other current sprite name, such
                                            // as a leftover hurt or shield frame, is replaced by
                                            // Float01.
                                            if (character.theSprite.spriteName == "Character_Float01")
                                            {
                                                character.theSprite.spriteName = "Character_Float02";
                                                character.theRotor.transform.localPosition = new Vector3(6, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                                character.theRotor.transform.localPosition = new Vector3(character.theRotor.transform.localPosition.x, 72, character.theRotor.transform.localPosition.z);
                                            }
                                            else
                                            {
                                                if (character.theSprite.spriteName == "Character_Float02")
                                                {
                                                    character.theSprite.spriteName = "Character_Float01";
                                                    character.theRotor.transform.localPosition = new Vector3(0, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                                    character.theRotor.transform.localPosition = new Vector3(character.theRotor.transform.localPosition.x, 72, character.theRotor.transform.localPosition.z);
                                                }
                                                else
                                                {
                                                    character.theSprite.spriteName = "Character_Float01";
                                                    character.theRotor.transform.localPosition = new Vector3(0, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                                    character.theRotor.transform.localPosition = new Vector3(character.theRotor.transform.localPosition.x, 72, character.theRotor.transform.localPosition.z);
                                                }
                                            }
                                            charAniTimer = Time.time;
                                        }
                                        break;
                                    }
                                    // The hit states reapply their frame every 0.6 s, which also
                                    // restores it if something else changed the sprite in the
                                    // meantime.
                                    case chrState.GetHurt:
                                    {
                                        if (!(Time.time - charAniTimer <= 0.6f))
                                        {
                                            character.theSprite.spriteName = "Character_Injured02";
                                            charAniTimer = Time.time;
                                        }
                                        break;
                                    }
                                    case chrState.GetBite:
                                    {
                                        if (!(Time.time - charAniTimer <= 0.6f))
                                        {
                                            character.theSprite.spriteName = "Character_Injured02";
                                            charAniTimer = Time.time;
                                        }
                                        break;
                                    }
                                    case chrState.GetStun:
                                    {
                                        if (!(Time.time - charAniTimer <= 0.6f))
                                        {
                                            character.theSprite.spriteName = "Character_Injured01";
                                            charAniTimer = Time.time;
                                        }
                                        break;
                                    }
                                    // Dying shows the dead frame and hides the rotor 0.8 s after
                                    // the last frame change.
                                    case chrState.Die:
                                    {
                                        if (!(Time.time - charAniTimer <= 0.8f))
                                        {
                                            character.theSprite.spriteName = "Character_Dead01";
                                            character.theRotor.SetActiveRecursively(false);
                                            charAniTimer = Time.time;
                                        }
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (mode == chrMode.Shoot)
                                {
                                    // Shoot: frame 1 for the first 0.3 s, frame 2 until 0.8 s,
                                    // then Normal mode, which allows movement and firing again.
                                    if (!(Time.time - charAniTimer <= 0) && !(Time.time - charAniTimer >= 0.3f))
                                    {
                                        character.theSprite.spriteName = "Character_Shoot01";
                                        character.theRotor.transform.localPosition = new Vector3(-2, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                        character.theRotor.transform.localPosition = new Vector3(character.theRotor.transform.localPosition.x, 70, character.theRotor.transform.localPosition.z);
                                    }
                                    else
                                    {
                                        if (!(Time.time - charAniTimer <= 0.3f) && !(Time.time - charAniTimer >= 0.8f))
                                        {
                                            character.theSprite.spriteName = "Character_Shoot02";
                                            character.theRotor.transform.localPosition = new Vector3(-10, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                            character.theRotor.transform.localPosition = new Vector3(character.theRotor.transform.localPosition.x, 67, character.theRotor.transform.localPosition.z);
                                        }
                                        else
                                        {
                                            if (!(Time.time - charAniTimer <= 0.8f))
                                            {
                                                character.theMode = chrMode.Normal;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (mode == chrMode.Shield)
                                    {
                                        // Shield frames flip every 0.6 s, with the rotor at x 2 or
                                        // -1.
                                        if (!(Time.time - charAniTimer <= 0.6f))
                                        {
                                            if (character.theSprite.spriteName == "Character_Shield01")
                                            {
                                                character.theSprite.spriteName = "Character_Shield02";
                                                character.theRotor.transform.localPosition = new Vector3(-1, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                            }
                                            else
                                            {
                                                if (character.theSprite.spriteName == "Character_Shield02")
                                                {
                                                    character.theSprite.spriteName = "Character_Shield01";
                                                    character.theRotor.transform.localPosition = new Vector3(2, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                                }
                                                else
                                                {
                                                    character.theSprite.spriteName = "Character_Shield01";
                                                    character.theRotor.transform.localPosition = new Vector3(2, character.theRotor.transform.localPosition.y, character.theRotor.transform.localPosition.z);
                                                }
                                            }
                                            charAniTimer = Time.time;
                                        }
                                    }
                                }
                            }
                            // Background layers turn whenever the state is FloatLeft or
                            // FloatRight. The state stays that way after a sideways move until a
                            // hit or death changes it, so the turning continues without input.
                            if (character.theState == chrState.FloatLeft || character.theState == chrState.FloatRight)
                            {
                                bgSprite1A.transform.localEulerAngles = new Vector3(bgSprite1A.transform.localEulerAngles.x, bgSprite1A.transform.localEulerAngles.y, bgSprite1A.transform.localEulerAngles.z + 0.1f);
                                bgSprite1B.transform.localEulerAngles = new Vector3(bgSprite1B.transform.localEulerAngles.x, bgSprite1B.transform.localEulerAngles.y, bgSprite1B.transform.localEulerAngles.z + 0.1f);
                                if (bgSprite1A.transform.localRotation.eulerAngles.z >= 360)
                                {
                                    bgSprite1A.transform.localEulerAngles = new Vector3(bgSprite1A.transform.localEulerAngles.x, bgSprite1A.transform.localEulerAngles.y, 0);
                                }
                                if (bgSprite1B.transform.localRotation.eulerAngles.z >= 360)
                                {
                                    bgSprite1B.transform.localEulerAngles = new Vector3(bgSprite1B.transform.localEulerAngles.x, bgSprite1B.transform.localEulerAngles.y, 0);
                                }
                            }
                            // Monster spawn interval by difficulty: 4 s, 3 s, 2 s, then 1.5 s.
                            if (difficulty == 1)
                            {
                                timer = 4;
                            }
                            else
                            {
                                if (difficulty == 2)
                                {
                                    timer = 3;
                                }
                                else
                                {
                                    if (difficulty == 3)
                                    {
                                        timer = 2;
                                    }
                                    else
                                    {
                                        if (difficulty == 4)
                                        {
                                            timer = shortestSpawnInterval;
                                        }
                                    }
                                }
                            }
                            // The timer restarts even when the array is full, so a blocked attempt
                            // waits a whole interval, and spawnMonster may itself decide to spawn
                            // nothing.
                            if (!(Time.time - spawnMonsTimer <= timer) && character.theState != chrState.Die)
                            {
                                if (monsCounter < 7)
                                {
                                    spawnMonster();
                                }
                                spawnMonsTimer = Time.time;
                            }
                            // The item delay is drawn afresh every frame from 1 to 1.5 +
                            // 2*difficulty seconds: 1 to 3.5 at difficulty 1 and 1 to 9.5 at
                            // difficulty 4. The check passes on the first frame whose draw falls
                            // below the elapsed time, so items arrive well before the upper end.
                            if (!(Time.time - spawnItemTimer <= Random.Range(1f, 1.5f + difficulty * 2)) && character.theState != chrState.Die)
                            {
                                if (itemCounter < 7)
                                {
                                    spawnItem(0);
                                }
                                // Extra power-up chance: the draw must exceed 10.5 within 0 to 10
                                // + 0.5*difficulty. At difficulty 1 the top of the range is 10.5,
                                // so this never passes; at 2 the chance is 0.5/11, about 4.5
                                // percent, and at 4 it is 1.5/12, or 12.5 percent.
                                rng = Random.Range(0f, 10 + difficulty * 0.5f);
                                if (itemCounter < 7 && !(rng <= 10.5f))
                                {
                                    spawnItem(1);
                                }
                                spawnItemTimer = Time.time;
                            }
                            // Entering or active monsters move by type; biting fish and flying
                            // monsters are handled in the else branches below.
                            if (monsCounter > 0)
                            {
                                for (int id = 0; id < monsList.Length; id++)
                                {
                                    if (!(monsList[id] == null))
                                    {
                                        if (monsList[id].theState == monsState.Enter || monsList[id].theState == monsState.Action)
                                        {
                                            int monsType = monsList[id].type;
                                            if (monsType == 1)
                                            {
                                                // Scissors move left and down by speed each frame
                                                // and are removed 30 screen pixels past the left
                                                // edge.
                                                moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x - monsList[id].speed, monsList[id].theObject.transform.localPosition.y - monsList[id].speed, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                if (monsList[id].theObject.transform.position.x <= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(-30, 0, 0)).x)
                                                {
                                                    destroyMonster(id);
                                                }
                                            }
                                            else
                                            {
                                                if (monsType == 2)
                                                {
                                                    // Bombs fall by speed, keeping their current tilt
                                                    // through moveObj, and rock between -5 and 5 degrees
                                                    // on a 0.7 s cycle.
                                                    moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x, monsList[id].theObject.transform.localPosition.y - monsList[id].speed, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, monsList[id].theObject.transform.localRotation.eulerAngles.z), new Vector3(1, 1, 1));
                                                    if (!((Time.time - monsList[id].movTimer) % 0.7f <= 0) && !((Time.time - monsList[id].movTimer) % 0.7f >= 0.35f))
                                                    {
                                                        monsList[id].theObject.transform.localEulerAngles = new Vector3(monsList[id].theObject.transform.localEulerAngles.x, monsList[id].theObject.transform.localEulerAngles.y, -5);
                                                    }
                                                    else
                                                    {
                                                        if (!((Time.time - monsList[id].movTimer) % 0.7f <= 0.35f) && !((Time.time - monsList[id].movTimer) % 0.7f >= 0.7f))
                                                        {
                                                            monsList[id].theObject.transform.localEulerAngles = new Vector3(monsList[id].theObject.transform.localEulerAngles.x, monsList[id].theObject.transform.localEulerAngles.y, 5);
                                                        }
                                                    }
                                                    // Removed once the bomb's world y is at or below the
                                                    // x component of ScreenToWorldPoint(0, Screen.height
                                                    // - 60).
                                                    if (monsList[id].theObject.transform.position.y <= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(0, (Screen.height - 60), 0)).x)
                                                    {
                                                        destroyMonster(id);
                                                    }
                                                }
                                                else
                                                {
                                                    if (monsType == 3)
                                                    {
                                                        // Missiles creep in at half speed while still at or
                                                        // beyond 10 pixels from the right edge, then fly
                                                        // left at full speed until they are 30 pixels past
                                                        // the left edge.
                                                        if (monsList[id].theObject.transform.position.x >= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width - 10), 0, 0)).x)
                                                        {
                                                            moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x - monsList[id].speed / 2, monsList[id].theObject.transform.localPosition.y, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                        }
                                                        else
                                                        {
                                                            moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x - monsList[id].speed, monsList[id].theObject.transform.localPosition.y, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                        }
                                                        if (monsList[id].theObject.transform.position.x <= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(-30, 0, 0)).x)
                                                        {
                                                            destroyMonster(id);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (monsType == 4)
                                                        {
                                                            // Fish swim left with a vertical drift of style per
                                                            // frame during 0.1 to 1.5 s and 1.6 to 3 s of each 3
                                                            // s cycle. In the two short gaps they only pick a
                                                            // new drift from -5 to 5.
                                                            if (!((Time.time - monsList[id].movTimer) % 3 <= 0.1f) && !((Time.time - monsList[id].movTimer) % 3 >= 1.5f))
                                                            {
                                                                moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x - monsList[id].speed, monsList[id].theObject.transform.localPosition.y, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                                moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x, monsList[id].theObject.transform.localPosition.y + monsList[id].style, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                            }
                                                            else
                                                            {
                                                                if (!((Time.time - monsList[id].movTimer) % 3 <= 1.6f) && !((Time.time - monsList[id].movTimer) % 3 >= 3))
                                                                {
                                                                    moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x - monsList[id].speed, monsList[id].theObject.transform.localPosition.y, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                                    moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x, monsList[id].theObject.transform.localPosition.y + monsList[id].style, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                                }
                                                                else
                                                                {
                                                                    monsList[id].style = ((int)(Mathf.Round(Random.Range(-5f, 5f))));
                                                                }
                                                            }
                                                            if (monsList[id].theObject.transform.position.x <= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(-30, 0, 0)).x)
                                                            {
                                                                destroyMonster(id);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!(monsList[id] == null))
                                            {
                                                // Biting fish wobble by 5 degrees either way every
                                                // half second. After amount seconds from the bite
                                                // they let go, take the fish sprite again and fly
                                                // off with a new drift from -30 to 30.
                                                if (monsList[id].theState == monsState.Biting)
                                                {
                                                    if (!((Time.time - monsList[id].movTimer) % 1 <= 0) && !((Time.time - monsList[id].movTimer) % 1 >= 0.5f))
                                                    {
                                                        monsList[id].theObject.transform.localEulerAngles = new Vector3(monsList[id].theObject.transform.localEulerAngles.x, monsList[id].theObject.transform.localEulerAngles.y, 5);
                                                    }
                                                    else
                                                    {
                                                        if (!((Time.time - monsList[id].movTimer) % 1 <= 0.5f) && !((Time.time - monsList[id].movTimer) % 1 >= 1))
                                                        {
                                                            monsList[id].theObject.transform.localEulerAngles = new Vector3(monsList[id].theObject.transform.localEulerAngles.x, monsList[id].theObject.transform.localEulerAngles.y, -5);
                                                        }
                                                    }
                                                    if (Time.time - monsList[id].movTimer > monsList[id].amount)
                                                    {
                                                        monsList[id].theState = monsState.Flying;
                                                        if (monsList[id].type == 4)
                                                        {
                                                            monsList[id].theSprite.spriteName = "Fish";
                                                        }
                                                        monsList[id].style = ((int)(Mathf.Round(Random.Range(-30f, 30f))));
                                                        monsList[id].movTimer = Time.time;
                                                        monsList[id].aniTimer = Time.time;
                                                    }
                                                }
                                                else
                                                {
                                                    if (!(monsList[id] == null))
                                                    {
                                                        // Flying monsters, whether shot, shield-struck or
                                                        // released from a bite, move 25 units right and
                                                        // style units up per frame while spinning 15 degrees
                                                        // per frame, and are removed 30 pixels past the
                                                        // right edge.
                                                        if (monsList[id].theState == monsState.Flying)
                                                        {
                                                            moveObj(monsList[id].theObject, new Vector3(monsList[id].theObject.transform.localPosition.x + 25, monsList[id].theObject.transform.localPosition.y + monsList[id].style, monsList[id].theObject.transform.localPosition.z), new Vector3(0, 0, monsList[id].theObject.transform.localRotation.eulerAngles.z + 15), new Vector3(1, 1, 1));
                                                            if (monsList[id].theObject.transform.position.x > ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x)
                                                            {
                                                                destroyMonster(id);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Items first move according to their type, then animate in the block
                            // after the switch.
                            if (itemCounter > 0)
                            {
                                for (int id = 0; id < itemList.Length; id++)
                                {
                                    if (!(itemList[id] == null))
                                    {
                                        if (itemList[id].theState == itemState.Float)
                                        {
                                            int itemType = itemList[id].type;
                                            switch (itemType)
                                            {
                                                case 1:
                                                case 2:
                                                case 3:
                                                case 4:
                                                {
                                                    // Candies drift left by speed and bob 0.8 units per
                                                    // frame, up for 1.5 s and then down for 1.5 s.
                                                    moveObj(itemList[id].theObject, new Vector3(itemList[id].theObject.transform.localPosition.x - itemList[id].speed, itemList[id].theObject.transform.localPosition.y, itemList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                    if (!((Time.time - itemList[id].movTimer) % 3 <= 0) && !((Time.time - itemList[id].movTimer) % 3 >= 1.5f))
                                                    {
                                                        moveObj(itemList[id].theObject, new Vector3(itemList[id].theObject.transform.localPosition.x, itemList[id].theObject.transform.localPosition.y + 0.8f, itemList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                    }
                                                    else
                                                    {
                                                        if (!((Time.time - itemList[id].movTimer) % 3 <= 1.5f) && !((Time.time - itemList[id].movTimer) % 3 >= 3))
                                                        {
                                                            moveObj(itemList[id].theObject, new Vector3(itemList[id].theObject.transform.localPosition.x, itemList[id].theObject.transform.localPosition.y - 0.8f, itemList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                        }
                                                    }
                                                    if (itemList[id].theObject.transform.position.x <= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(-30, 0, 0)).x)
                                                    {
                                                        destroyItem(id);
                                                    }
                                                    break;
                                                }
                                                case 5:
                                                {
                                                    // The ice cream falls by speed and is removed below
                                                    // local y -360, mirroring its start at 360.
                                                    moveObj(itemList[id].theObject, new Vector3(itemList[id].theObject.transform.localPosition.x, itemList[id].theObject.transform.localPosition.y - itemList[id].speed, itemList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
                                                    if (itemList[id].theObject.transform.localPosition.y < -360)
                                                    {
                                                        destroyItem(id);
                                                    }
                                                    break;
                                                }
                                                case 6:
                                                case 7:
                                                case 8:
                                                {
                                                    // Power-ups blink on a 5 s cycle: visible and
                                                    // wobbling for 1.5 s, then hidden for 3.5 s. While
                                                    // hidden they take a new random height every frame
                                                    // and move left by speed on frames where that height
                                                    // is above 0, so they reappear at a random height.
                                                    if (!((Time.time - itemList[id].movTimer) % 5 <= 0) && !((Time.time - itemList[id].movTimer) % 5 >= 1.5f))
                                                    {
                                                        itemList[id].theObject.SetActiveRecursively(true);
                                                        if (!((Time.time - itemList[id].movTimer) % 0.7f <= 0) && !((Time.time - itemList[id].movTimer) % 0.7f >= 0.35f))
                                                        {
                                                            itemList[id].theObject.transform.localEulerAngles = new Vector3(itemList[id].theObject.transform.localEulerAngles.x, itemList[id].theObject.transform.localEulerAngles.y, -5);
                                                        }
                                                        else
                                                        {
                                                            if (!((Time.time - itemList[id].movTimer) % 0.7f <= 0.35f) && !((Time.time - itemList[id].movTimer) % 0.7f >= 0.7f))
                                                            {
                                                                itemList[id].theObject.transform.localEulerAngles = new Vector3(itemList[id].theObject.transform.localEulerAngles.x, itemList[id].theObject.transform.localEulerAngles.y, 5);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!((Time.time - itemList[id].movTimer) % 5 <= 1.5f) && !((Time.time - itemList[id].movTimer) % 5 >= 5))
                                                        {
                                                            itemList[id].theObject.SetActiveRecursively(false);
                                                            rng = Mathf.Round(Random.Range(-300f, 300f));
                                                            if (!(rng <= 0))
                                                            {
                                                                itemList[id].theObject.transform.localPosition = new Vector3(itemList[id].theObject.transform.localPosition.x - itemList[id].speed, itemList[id].theObject.transform.localPosition.y, itemList[id].theObject.transform.localPosition.z);
                                                            }
                                                            itemList[id].theObject.transform.localPosition = new Vector3(itemList[id].theObject.transform.localPosition.x, rng, itemList[id].theObject.transform.localPosition.z);
                                                            moveObj(itemList[id].theObject, new Vector3(itemList[id].theObject.transform.localPosition.x, itemList[id].theObject.transform.localPosition.y, itemList[id].theObject.transform.localPosition.z), new Vector3(0, 0, itemList[id].theObject.transform.localRotation.eulerAngles.z), new Vector3(1, 1, 1));
                                                        }
                                                    }
                                                    if (itemList[id].theObject.transform.position.x <= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(-30, 0, 0)).x)
                                                    {
                                                        destroyItem(id);
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // Re-checked because destroyItem above can leave this slot
                                    // empty.
                                    if (!(itemList[id] == null))
                                    {
                                        int itemType = itemList[id].type;
                                        // Candies and ice cream flip between their two frames
                                        // every 0.6 s and power-ups every 0.3 s; a sprite name
                                        // outside the pair is left unchanged.
                                        if (itemType == 1)
                                        {
                                            if (itemList[id].theState == itemState.Float)
                                            {
                                                if (!(Time.time - itemList[id].aniTimer <= 0.6f))
                                                {
                                                    if (itemList[id].theSprite.spriteName == "Candy01_01")
                                                    {
                                                        itemList[id].theSprite.spriteName = "Candy01_02";
                                                    }
                                                    else
                                                    {
                                                        if (itemList[id].theSprite.spriteName == "Candy01_02")
                                                        {
                                                            itemList[id].theSprite.spriteName = "Candy01_01";
                                                        }
                                                    }
                                                    itemList[id].aniTimer = Time.time;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (itemType == 2)
                                            {
                                                if (itemList[id].theState == itemState.Float)
                                                {
                                                    if (!(Time.time - itemList[id].aniTimer <= 0.6f))
                                                    {
                                                        if (itemList[id].theSprite.spriteName == "Candy02_01")
                                                        {
                                                            itemList[id].theSprite.spriteName = "Candy02_02";
                                                        }
                                                        else
                                                        {
                                                            if (itemList[id].theSprite.spriteName == "Candy02_02")
                                                            {
                                                                itemList[id].theSprite.spriteName = "Candy02_01";
                                                            }
                                                        }
                                                        itemList[id].aniTimer = Time.time;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (itemType == 3)
                                                {
                                                    if (itemList[id].theState == itemState.Float)
                                                    {
                                                        if (!(Time.time - itemList[id].aniTimer <= 0.6f))
                                                        {
                                                            if (itemList[id].theSprite.spriteName == "Candy03_01")
                                                            {
                                                                itemList[id].theSprite.spriteName = "Candy03_02";
                                                            }
                                                            else
                                                            {
                                                                if (itemList[id].theSprite.spriteName == "Candy03_02")
                                                                {
                                                                    itemList[id].theSprite.spriteName = "Candy03_01";
                                                                }
                                                            }
                                                            itemList[id].aniTimer = Time.time;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (itemType == 4)
                                                    {
                                                        if (itemList[id].theState == itemState.Float)
                                                        {
                                                            if (!(Time.time - itemList[id].aniTimer <= 0.6f))
                                                            {
                                                                if (itemList[id].theSprite.spriteName == "Candy04_01")
                                                                {
                                                                    itemList[id].theSprite.spriteName = "Candy04_02";
                                                                }
                                                                else
                                                                {
                                                                    if (itemList[id].theSprite.spriteName == "Candy04_02")
                                                                    {
                                                                        itemList[id].theSprite.spriteName = "Candy04_01";
                                                                    }
                                                                }
                                                                itemList[id].aniTimer = Time.time;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (itemType == 5)
                                                        {
                                                            if (itemList[id].theState == itemState.Float)
                                                            {
                                                                if (!(Time.time - itemList[id].aniTimer <= 0.6f))
                                                                {
                                                                    if (itemList[id].theSprite.spriteName == "Candy05_01")
                                                                    {
                                                                        itemList[id].theSprite.spriteName = "Candy05_02";
                                                                    }
                                                                    else
                                                                    {
                                                                        if (itemList[id].theSprite.spriteName == "Candy05_02")
                                                                        {
                                                                            itemList[id].theSprite.spriteName = "Candy05_01";
                                                                        }
                                                                    }
                                                                    itemList[id].aniTimer = Time.time;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (itemType == 6)
                                                            {
                                                                if (itemList[id].theState == itemState.Float)
                                                                {
                                                                    if (!(Time.time - itemList[id].aniTimer <= 0.3f))
                                                                    {
                                                                        if (itemList[id].theSprite.spriteName == "Power_Life01")
                                                                        {
                                                                            itemList[id].theSprite.spriteName = "Power_Life02";
                                                                        }
                                                                        else
                                                                        {
                                                                            if (itemList[id].theSprite.spriteName == "Power_Life02")
                                                                            {
                                                                                itemList[id].theSprite.spriteName = "Power_Life01";
                                                                            }
                                                                        }
                                                                        itemList[id].aniTimer = Time.time;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (itemType == 7)
                                                                {
                                                                    if (itemList[id].theState == itemState.Float)
                                                                    {
                                                                        if (!(Time.time - itemList[id].aniTimer <= 0.3f))
                                                                        {
                                                                            if (itemList[id].theSprite.spriteName == "Power_Fire01")
                                                                            {
                                                                                itemList[id].theSprite.spriteName = "Power_Fire02";
                                                                            }
                                                                            else
                                                                            {
                                                                                if (itemList[id].theSprite.spriteName == "Power_Fire02")
                                                                                {
                                                                                    itemList[id].theSprite.spriteName = "Power_Fire01";
                                                                                }
                                                                            }
                                                                            itemList[id].aniTimer = Time.time;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (itemType == 8)
                                                                    {
                                                                        if (itemList[id].theState == itemState.Float)
                                                                        {
                                                                            if (!(Time.time - itemList[id].aniTimer <= 0.3f))
                                                                            {
                                                                                if (itemList[id].theSprite.spriteName == "Power_Shield01")
                                                                                {
                                                                                    itemList[id].theSprite.spriteName = "Power_Shield02";
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (itemList[id].theSprite.spriteName == "Power_Shield02")
                                                                                    {
                                                                                        itemList[id].theSprite.spriteName = "Power_Shield01";
                                                                                    }
                                                                                }
                                                                                itemList[id].aniTimer = Time.time;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Effects switch between 0 and 90 degrees every 0.25 s, grow linearly
                            // to full size and are removed after 1.5 s.
                            if (effCounter > 0)
                            {
                                for (int id = 0; id < effList.Length; id++)
                                {
                                    if (!(effList[id] == null))
                                    {
                                        int effType = effList[id].type;
                                        if (effType == 1)
                                        {
                                            if (!((Time.time - effList[id].movTimer) % 0.5f <= 0) && !((Time.time - effList[id].movTimer) % 0.5f >= 0.25f))
                                            {
                                                effList[id].theObject.transform.localEulerAngles = new Vector3(effList[id].theObject.transform.localEulerAngles.x, effList[id].theObject.transform.localEulerAngles.y, 90);
                                            }
                                            else
                                            {
                                                if (!((Time.time - effList[id].movTimer) % 0.5f <= 0.25f) && !((Time.time - effList[id].movTimer) % 0.5f >= 0.5f))
                                                {
                                                    effList[id].theObject.transform.localEulerAngles = new Vector3(effList[id].theObject.transform.localEulerAngles.x, effList[id].theObject.transform.localEulerAngles.y, 0);
                                                }
                                            }
                                            float scaleX;
                                            float scaleY;
                                            // The scale is elapsed/3*6, which is twice the elapsed
                                            // seconds, so the star reaches full size at 0.5 s and
                                            // the cap then holds it at 1.
                                            scaleX = ((Time.time - effList[id].movTimer) / 3 * 6);
                                            effList[id].theObject.transform.localScale = new Vector3(scaleX, effList[id].theObject.transform.localScale.y, effList[id].theObject.transform.localScale.z);
                                            scaleY = ((Time.time - effList[id].movTimer) / 3 * 6);
                                            effList[id].theObject.transform.localScale = new Vector3(effList[id].theObject.transform.localScale.x, scaleY, effList[id].theObject.transform.localScale.z);
                                            if (effList[id].theObject.transform.localScale.x > 1)
                                            {
                                                effList[id].theObject.transform.localScale = new Vector3(1, effList[id].theObject.transform.localScale.y, effList[id].theObject.transform.localScale.z);
                                            }
                                            if (effList[id].theObject.transform.localScale.y > 1)
                                            {
                                                effList[id].theObject.transform.localScale = new Vector3(effList[id].theObject.transform.localScale.x, 1, effList[id].theObject.transform.localScale.z);
                                            }
                                            moveObj(effList[id].theObject, new Vector3(effList[id].theObject.transform.localPosition.x, effList[id].theObject.transform.localPosition.y, effList[id].theObject.transform.localPosition.z), new Vector3(0, 0, effList[id].theObject.transform.localRotation.eulerAngles.z), new Vector3(effList[id].theObject.transform.localScale.x, effList[id].theObject.transform.localScale.y, 1));
                                            if (Time.time - effList[id].movTimer > 1.5f)
                                            {
                                                destroyEffect(id);
                                            }
                                        }
                                        else
                                        {
                                            if (effType == 2)
                                            {
                                                if (!((Time.time - effList[id].movTimer) % 0.5f <= 0) && !((Time.time - effList[id].movTimer) % 0.5f >= 0.25f))
                                                {
                                                    effList[id].theObject.transform.localEulerAngles = new Vector3(effList[id].theObject.transform.localEulerAngles.x, effList[id].theObject.transform.localEulerAngles.y, 90);
                                                }
                                                else
                                                {
                                                    if (!((Time.time - effList[id].movTimer) % 0.5f <= 0.25f) && !((Time.time - effList[id].movTimer) % 0.5f >= 0.5f))
                                                    {
                                                        effList[id].theObject.transform.localEulerAngles = new Vector3(effList[id].theObject.transform.localEulerAngles.x, effList[id].theObject.transform.localEulerAngles.y, 0);
                                                    }
                                                }
                                                float scaleX;
                                                float scaleY;
                                                // The explosion grows faster, at elapsed/3*8, and
                                                // reaches full size at 0.375 s.
                                                scaleX = ((Time.time - effList[id].movTimer) / 3 * 8);
                                                effList[id].theObject.transform.localScale = new Vector3(scaleX, effList[id].theObject.transform.localScale.y, effList[id].theObject.transform.localScale.z);
                                                scaleY = ((Time.time - effList[id].movTimer) / 3 * 8);
                                                effList[id].theObject.transform.localScale = new Vector3(effList[id].theObject.transform.localScale.x, scaleY, effList[id].theObject.transform.localScale.z);
                                                if (effList[id].theObject.transform.localScale.x > 1)
                                                {
                                                    effList[id].theObject.transform.localScale = new Vector3(1, effList[id].theObject.transform.localScale.y, effList[id].theObject.transform.localScale.z);
                                                }
                                                if (effList[id].theObject.transform.localScale.y > 1)
                                                {
                                                    effList[id].theObject.transform.localScale = new Vector3(effList[id].theObject.transform.localScale.x, 1, effList[id].theObject.transform.localScale.z);
                                                }
                                                moveObj(effList[id].theObject, new Vector3(effList[id].theObject.transform.localPosition.x, effList[id].theObject.transform.localPosition.y, effList[id].theObject.transform.localPosition.z), new Vector3(0, 0, effList[id].theObject.transform.localRotation.eulerAngles.z), new Vector3(effList[id].theObject.transform.localScale.x, effList[id].theObject.transform.localScale.y, 1));
                                                if (Time.time - effList[id].movTimer > 1.5f)
                                                {
                                                    destroyEffect(id);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (fireCounter > 0)
                            {
                                for (int id = 0; id < fireList.Length; id++)
                                {
                                    if (!(fireList[id] == null))
                                    {
                                        // Shots fly right by speed at scale 1 + the sizeScale
                                        // captured at firing, and are removed 30 pixels past the
                                        // right edge.
                                        moveObj(fireList[id].theObject, new Vector3(fireList[id].theObject.transform.localPosition.x + fireList[id].speed, fireList[id].theObject.transform.localPosition.y, fireList[id].theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1 + fireList[id].sizeScale, 1 + fireList[id].sizeScale, 1));
                                        if (fireList[id].theObject.transform.position.x >= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3((Screen.width + 30), 0, 0)).x)
                                        {
                                            destroyFire(id);
                                        }
                                    }
                                }
                            }
                            // Life drains 0.08 per frame except while dying, so a full 100 hp
                            // lasts 1250 frames, about 21 s at 60 frames per second, without
                            // pickups.
                            if (character.hp >= 0)
                            {
                                if (character.theState != chrState.Die)
                                {
                                    character.hp = character.hp - 0.08f;
                                }
                                // hp*100/100 equals hp, so the gauge fill is hp/100.
                                timer = character.hp * 100 / 100;
                                lifeGauge.fillAmount = timer / 100;
                                // Death starts at once when hp reaches 0, except during a bite,
                                // which is settled when the stun ends, or when the character is
                                // already dying.
                                if (character.hp <= 0 && character.theState != chrState.GetBite && character.theState != chrState.Die)
                                {
                                    setEnding(0);
                                }
                                timer = character.energy * 100 / 100;
                                powerGauge.fillAmount = timer / 100;
                                labelShoot.text = (("x ") + (character.gunLeft));
                                labelShield.text = (("x ") + (character.shieldLeft));
                            }
                            // The shield button rocks 5 degrees either way on a 1 s cycle whenever
                            // shieldOn would succeed, and lies flat otherwise.
                            if (character.energy >= 100 && character.theMode == chrMode.Normal && character.shieldLeft > 0)
                            {
                                if (!((Time.time - charMoveTimer) % 1 <= 0) && !((Time.time - charMoveTimer) % 1 >= 0.5f))
                                {
                                    btnShield.transform.localEulerAngles = new Vector3(btnShield.transform.localEulerAngles.x, btnShield.transform.localEulerAngles.y, 5);
                                }
                                else
                                {
                                    if (!((Time.time - charMoveTimer) % 1 <= 0.5f) && !((Time.time - charMoveTimer) % 1 >= 1))
                                    {
                                        btnShield.transform.localEulerAngles = new Vector3(btnShield.transform.localEulerAngles.x, btnShield.transform.localEulerAngles.y, -5);
                                    }
                                }
                            }
                            else
                            {
                                btnShield.transform.localEulerAngles = new Vector3(btnShield.transform.localEulerAngles.x, btnShield.transform.localEulerAngles.y, 0);
                            }
                            // The same hint for shooting. This check leaves out the three-shot
                            // limit that shootOn also enforces.
                            if (character.energy >= 25 && character.theMode == chrMode.Normal && character.gunLeft > 0)
                            {
                                if (!((Time.time - charMoveTimer) % 1 <= 0) && !((Time.time - charMoveTimer) % 1 >= 0.5f))
                                {
                                    btnShoot.transform.localEulerAngles = new Vector3(btnShoot.transform.localEulerAngles.x, btnShoot.transform.localEulerAngles.y, 5);
                                }
                                else
                                {
                                    if (!((Time.time - charMoveTimer) % 1 <= 0.5f) && !((Time.time - charMoveTimer) % 1 >= 1))
                                    {
                                        btnShoot.transform.localEulerAngles = new Vector3(btnShoot.transform.localEulerAngles.x, btnShoot.transform.localEulerAngles.y, -5);
                                    }
                                }
                            }
                            else
                            {
                                btnShoot.transform.localEulerAngles = new Vector3(btnShoot.transform.localEulerAngles.x, btnShoot.transform.localEulerAngles.y, 0);
                            }
                            // Two seconds after death the character drops 12 units per frame, and
                            // the end screen opens once its world y reaches the threshold taken
                            // from ScreenToWorldPoint.
                            if (character.theState == chrState.Die && !(Time.time - endingTimer <= 2))
                            {
                                moveObj(character.theObject, new Vector3(character.theObject.transform.localPosition.x, character.theObject.transform.localPosition.y - 12, character.theObject.transform.localPosition.z), new Vector3(0, 0, 0), new Vector3(1 + character.sizeScale, 1 + character.sizeScale, 1));
                                if (character.theObject.transform.position.y <= ((Camera)(gameManager.Get().UICamera.GetComponent(typeof(Camera)))).ScreenToWorldPoint(new Vector3(0, (Screen.height - 60), 0)).x)
                                {
                                    gameState = gState.GameEnd;
                                    setState(gameState);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Sets local position, rotation from Euler angles and scale in one call. Callers that only
    /// want to move must pass the current rotation and scale, or those are reset.
    /// </summary>
    public virtual void moveObj(GameObject obj, Vector3 To, Vector3 ToOrient, Vector3 ToScale)
    {
        obj.transform.localPosition = To;
        obj.transform.localRotation = Quaternion.Euler(ToOrient);
        obj.transform.localScale = ToScale;
    }
    
    /// <summary>
    /// Position-only variant that leaves rotation and scale as they are.
    /// </summary>
    public virtual void moveObj2D(GameObject obj, Vector3 To)
    {
        obj.transform.localPosition = To;
    }
    
    /// <summary>
    /// Opens linkURL through Application.OpenURL.
    /// </summary>
    public virtual void openURL()
    {
        Application.OpenURL(linkURL);
    }
    
    public virtual void freeGame()
    {
        Application.OpenURL(freeGameURL);
    }
    
    /// <summary>
    /// The leaderboard is shown only on iOS; on other platforms this does nothing.
    /// </summary>
    public virtual void showLeaderboard()
    {
        if (gameManager.currentOS == OS.iOS)
        {
            gameManager.Get().gcMan.showLeaderBoard();
        }
    }
    
    /// <summary>
    /// Opens facebookURL through Application.OpenURL.
    /// </summary>
    public virtual void goFacebook()
    {
        Application.OpenURL(facebookURL);
    }
}
