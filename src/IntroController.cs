/*
 * Drives the intro scene from the title screen to the start of the run with per-frame timers.
 * Start looks up scene objects by their constant names and, in game section 2, swaps the stage
 * walls and floor for stage 5 pieces. Update blinks the start label and fades out the title texts
 * after fadeLabelTitle is called. It then uses countStartRun seconds to time the camera follow,
 * the run animation, music and the energy bar charge. Section 2 starts this sequence as soon as
 * the fade begins; otherwise it waits for the dot to reach its awake loop with eyes open.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroController : MonoBehaviour {

	private Text[] tapLabelStart;
	private Text titleText;
	private Text gameVersionText;
	private Text[] tapSkipTutorial;
	private Button btnStartGame;
	private Text lastRecord;
	
	/// <summary>
	/// Seconds into the 6-second blink cycle of the start label, reset by changeColorText.
	/// </summary>
	private float colorBase;
	private float changeSecond;
	/// <summary>
	/// Shared alpha for the title texts; it drops by 0.1 per frame, so the fade takes about 10
	/// frames.
	/// </summary>
	private float alfaColor = 1.0f;
	
	private bool fadeText = false;
	
	
	private float alfaColorSkipTutorial;
	private DotController dotController;
	
	private barrierController barrierScript;
	/// <summary>
	/// Seconds since the start sequence began; thresholds at 1, 4 and 6 trigger the camera follow,
	/// the run start and the energy bar charge.
	/// </summary>
	private float countStartRun;
	
	private EngineController engine;
	
	/// <summary>
	/// These flags make each voice line play once, even though its branch runs on many frames.
	/// </summary>
	private bool bVoiceWakeup = false;
	private bool bVoiceRun = false;

	// Use this for initialization
	void Start () {
		
		alfaColorSkipTutorial = 0;
		
		lastRecord = GameObject.Find (GameConstants.TXT_RECORD).GetComponent<Text> ();
		btnStartGame = GameObject.Find (GameConstants.BTN_TAP_START_HERE).GetComponent<Button> ();
		tapLabelStart = btnStartGame.GetComponentsInChildren<Text> ();
		titleText = GameObject.Find (GameConstants.TXT_TITLE).GetComponent<Text> ();
		dotController = GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController> ();
		barrierScript = GameObject.Find (GameConstants.OBJ_BARRIER).GetComponent<barrierController> ();
		engine = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();
		gameVersionText = GameObject.Find (GameConstants.TXT_VERSION).GetComponent<Text> ();
		tapSkipTutorial = GameObject.Find (GameConstants.BTN_SKIP_TUTORIAL).GetComponent<Button>().GetComponentsInChildren<Text>();

		// The skip-tutorial label starts fully transparent and fades in during the 4 to 6 second
		// window.
		tapSkipTutorial [0].color = new Color (tapSkipTutorial [0].color.r, tapSkipTutorial [0].color.g, tapSkipTutorial [0].color.b, alfaColorSkipTutorial);
		
		countStartRun = 0;
		
		// In section 2, slots 0 and 1 of the left wall, right wall and floor of stage1 are
		// replaced with the stage 5 objects.
		if (engine.gameSection == 2) {
				IStage stage = GameObject.Find ("stage1").GetComponent<Stage1> ();
				stage.setNewStageWallLeft (0, GameObject.Find ("wallLeft_stage5"));
				stage.setNewStageWallLeft (1, GameObject.Find ("wallLeft1_stage5"));
				stage.setNewStageWallRight (0, GameObject.Find ("wallRight_stage5"));
				stage.setNewStageWallRight (1, GameObject.Find ("wallRight1_stage5"));
				stage.setNewStageFloor (0, GameObject.Find ("floor_stage5"));
				stage.setNewStageFloor (1, GameObject.Find ("floor1_stage5"));
		}
	}
  

	// Update is called once per frame
	void Update () {

		changeColorText ();

		if (fadeText == true) {
			CameraController.instance.activateCameraAroundIntro = false;
				titleText.color = new Color(titleText.color.r,titleText.color.g,titleText.color.b,alfaColor);
				lastRecord.color = new Color(lastRecord.color.r,lastRecord.color.g,lastRecord.color.b,alfaColor);
				gameVersionText.color = new Color(gameVersionText.color.r,gameVersionText.color.g,gameVersionText.color.b,alfaColor);
				tapLabelStart[0].color = new Color(tapLabelStart[0].color.r,tapLabelStart[0].color.g,tapLabelStart[0].color.b,alfaColor);
			alfaColor -=0.1f;
			if (alfaColor <=0) {
				alfaColor = 0;
				// Once, on the frame the fade ends (the title was still showing).
				if (titleText.color.a > 0) {
					btnStartGame.transform.position = new Vector2(btnStartGame.transform.position.x ,btnStartGame.transform.position.y + GameConstants.COORDINATE_OUT_SCREEN);
					titleText.transform.position = new Vector2(titleText.transform.position.x ,titleText.transform.position.y + GameConstants.COORDINATE_OUT_SCREEN);
				}
			}
			// Nudges the camera 0.001 along x on every frame of the fade, and keeps doing so after
			// alpha reaches 0.
			CameraController.instance.transform.position = new Vector3(CameraController.instance.transform.position.x+0.001f, 
			                                                      CameraController.instance.transform.position.y, 
			                                                      CameraController.instance.transform.position.z);
		}
		

		
		
		// Section 2 starts counting when the title fade begins, without waiting for the dot to
		// wake.
		if (engine.gameSection == 2 && fadeText == true) {
			if (countStartRun > 1) {
				CameraController.instance.activateCameraFollow = true;
			}
			
			// The startGame check makes this block run once; it also sets the camera distance and
			// switches to the end music at volume 0.4.
			if (countStartRun > 4 && !engine.startGame) {
				dotController.animationState = GameConstants.DOT_STATE_RUN;
				CameraController.instance.followBehind = false;
				CameraController.instance.xCord = 250;
				CameraController.instance.distance = -700;
				engine.startGame = true;
				GameObject.Find (GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker> ().setVolume (0.4f);
				GameObject.Find (GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker> ().playMusic (GameConstants.MUSIC_END, true);
			}
			
			if (countStartRun > 4 && countStartRun < 6) {
				GameObject.Find (GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().chargeEnergyBar();
			}

			countStartRun += Time.deltaTime;
		} else {
			// Default path: the timer advances only while the dot is in its awake loop with eyes
			// open.
			if (dotController.animationState == GameConstants.DOT_STATE_AWAKE_LOOP && dotController.isOpenEye == true) {
				// During the first second the level music is requested on each frame, and the
				// wake-up voice is requested once.
				if (countStartRun < 1) {
					GameObject.Find (GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker> ().playMusic (GameConstants.MUSIC_LEVEL1, true);
					if(!bVoiceWakeup){
						GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateVoiceEffect (GameConstants.VOICE_DOT_WAKEUP, 0.5f);
						bVoiceWakeup = true;
					}
				}
				barrierScript.fadeBarrier ();
				
				if (countStartRun > 1) {
					CameraController.instance.activateCameraFollow = true;
				}
				
				countStartRun += Time.deltaTime;
				
				if (countStartRun > 4) {
					dotController.animationState = GameConstants.DOT_STATE_RUN;
					CameraController.instance.followBehind = false;
					CameraController.instance.xCord = 250;
					engine.startGame = true;
				}
			} else if (countStartRun > 4 && countStartRun < 6) {
				GameObject.Find (GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().chargeEnergyBar();
				countStartRun += Time.deltaTime;
				CameraController.instance.fieldView = CameraController.instance.fieldView + 0.8f;
				tapSkipTutorial [0].color = new Color (tapSkipTutorial [0].color.r, tapSkipTutorial [0].color.g, tapSkipTutorial [0].color.b, alfaColorSkipTutorial);
				
				if (alfaColorSkipTutorial < 1) {
					alfaColorSkipTutorial += 0.1f;
				}
				if(!bVoiceRun){
					GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateVoiceEffect (GameConstants.VOICE_RUN, 0.5f);
					bVoiceRun = true;
				}
			} else if (!engine.isEndSection) {
				CameraController.instance.fieldView = CameraController.instance.fieldView - 0.3f;
				if (CameraController.instance.fieldView < 25) {
					CameraController.instance.fieldView = 25;
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the start label white for the first 3 seconds of each cycle and green after that. For
	/// example, at 6.02 s the label is green, the counter resets to 0 and the next frame turns it
	/// white.
	/// </summary>
	private void changeColorText(){
		if (changeSecond < 3) {
			tapLabelStart[0].color = Color.white;
		} else {
			tapLabelStart[0].color = Color.green;
		}
		if (changeSecond > 6) {
			changeSecond = 0;
		}
		changeSecond += Time.deltaTime;
	}

	public void hideButtonTapStart(){	
	}
	
	/// <summary>
	/// Update picks up this flag on the next frame; in section 2 it also starts the run sequence.
	/// </summary>
	public void fadeLabelTitle(){
		fadeText = true;
	}
}
