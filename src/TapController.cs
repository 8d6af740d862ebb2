/*
 * Turns mouse or touch input into game commands and serves as the click target for the menu, pause
 * and game-over buttons. Start caches the dot, intro and engine components, hides the
 * previous-levels panel and, unless isDebugVersion is set, moves the shortcut start buttons out of
 * view. Each frame, Update runs fingerManager and fades the skip-tutorial label. fingerManager
 * records where a press began and compares the current pointer position against it to call the
 * engine's slide and up/down commands. The button handlers change engine or section state and load
 * scenes, and saveStatusGame merges the current section and score into saved data.
 */
using UnityEngine;
using UnityEngine.UI;


public class TapController : MonoBehaviour {

	/// <summary>
	/// These three are cached in Start from named scene objects, so any handler that uses them
	/// needs Start to have run first.
	/// </summary>
	private DotController dotController;
	private EngineController engineScript;
	private IntroController intro;
	/// <summary>
	/// Every Text under the skip-tutorial button is collected, but only element 0 is faded in
	/// Update.
	/// </summary>
	private Text[] tapSkipTutorial;
	/// <summary>
	/// True between a press and its release, so a press is handled once and a release only acts
	/// after a recorded press.
	/// </summary>
	private bool displayTap;
	/// <summary>
	/// Pointer position at press time, used as the fixed reference for swipe thresholds; it is not
	/// updated while the finger is held.
	/// </summary>
	private float oldPoitionFingerX;
	private float oldPositionFingerY;
	/// <summary>
	/// Alpha of the skip-tutorial label; it starts at 1 and drops by 0.1 per frame once
	/// fadeSkipTutorialButton is set.
	/// </summary>
	private float alphaColor =1f;
	private bool fadeSkipTutorialButton;
	/// <summary>
	/// Current visibility of the achievements panel, flipped by showArchiviementPanel.
	/// </summary>
	private bool showArchiviement;
	/// <summary>
	/// When true, retryGame increments the achievements panel's enemyDestroyed counter before
	/// retrying.
	/// </summary>
	public bool isActivateADSReward;
	
	private bool isDebugVersion;

	/// <summary>
	/// Seconds the pointer has been held while the moto object exists; shooting starts after 0.5.
	/// </summary>
	float timePressButtonShootMoto;
		
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null for missing or inactive objects, so these four lookups need
		// their objects present and active or GetComponent throws.
		dotController = GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>();
		intro = GameObject.Find(GameConstants.OBJ_INTRO).GetComponent<IntroController>();
		engineScript = GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
		tapSkipTutorial = GameObject.Find(GameConstants.BTN_SKIP_TUTORIAL).GetComponent<Button>().GetComponentsInChildren<Text>();
		alphaColor =1f;
		// The panel is hidden by scaling to zero rather than deactivating, so later
		// GameObject.Find calls such as loadPreviousLevels can still locate it.
		if(GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS) != null)
		{
			GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS).transform.localScale = new Vector3(0,0,0);
		}
		if(!isDebugVersion)
		{
			// Buttons are hidden by moving them 1000 units down; the boss and level-7 buttons must
			// exist, while the section-2 button is optional.
			GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.z);
			GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.z);
			if(GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2) != null)
			{
				GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.z);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	
		fingerManager();
		if(fadeSkipTutorialButton)
		{
			
			// With no deltaTime, the fade takes about ten frames regardless of frame rate, and it
			// stops changing once alpha reaches zero or below.
			if(alphaColor > 0)
			{
				alphaColor-=0.1f; 
				tapSkipTutorial[0].color = new Color (tapSkipTutorial[0].color.r,tapSkipTutorial[0].color.g,tapSkipTutorial[0].color.b,alphaColor);
			}
		}
	
	}
	
	

	
	/// <summary>
	/// Undoes the zero scale set in Start and in the start handlers.
	/// </summary>
	public void loadPreviousLevels()
	{
		GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS).transform.localScale = new Vector3(1,1,1);
	}
	
	/// <summary>
	/// Sets the sections object back to section 0 with isBackSession set and isContinue cleared,
	/// then loads the disclaimer scene.
	/// </summary>
	public void replaySession1()
	{
			GameObject.Find(GameConstants.OBJ_SECTIONS).GetComponent<TSections>().isBackSession = true;
			GameObject.Find(GameConstants.OBJ_SECTIONS).GetComponent<TSections>().isContinue = false;
			GameObject.Find(GameConstants.OBJ_SECTIONS).GetComponent<TSections>().actualSection = 0;
			Application.LoadLevel("disclaimer");
		
	}
	
	public void showVideoReward()
	{
		// When videoGameOver returns false, a "LoadFail" popup is shown and the reward video state
		// is reset.
		if(!GameObject.Find(GameConstants.OBJ_GOOGLE_REWARD_ADS).GetComponent<GVideoRewardBased>().videoGameOver())
		{
			GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).GetComponent<PopUpArchiviement>().showTrophie("LoadFail");
			GameObject.Find(GameConstants.OBJ_GOOGLE_REWARD_ADS).GetComponent<GVideoRewardBased>().resetVideoAds();
		}
	}
	
	public void setQualityLow()
	{
		// Indexes 0, 1 and 2 refer to the project's quality list; the second argument also applies
		// expensive changes such as anti-aliasing.
		QualitySettings.SetQualityLevel(0,true);
	}
	
	public void setQualityMedium()
	{
		QualitySettings.SetQualityLevel(1,true);
	}
	
	public void setQualityHight()
	{
		QualitySettings.SetQualityLevel(2,true);
	}
	
	/// <summary>
	/// Each call flips between scale 1 and scale 0, and showArchiviement mirrors the current state.
	/// </summary>
	public void showArchiviementPanel()
	{
		if(!showArchiviement)
		{
			GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).transform.localScale = new Vector3(1,1,1);
			showArchiviement = true;
		}
		else
		{
			GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).transform.localScale = new Vector3(0,0,0);
			showArchiviement = false;
		}
	}
	
	/// <summary>
	/// Sets the engine pause flag and the pause screen's activation flag; resumeGame does not clear
	/// isPauseGame itself and only calls setDisactivatePauseScreen.
	/// </summary>
	public void showPause()
	{
		engineScript.isPauseGame = true;
		GameObject.Find(GameConstants.OBJ_PAUSE_SCREEN).GetComponent<TPause>().activatePauseScreen = true;
	}
	
	public void exitGame()
	{
		Application.Quit();
	}
	
	public void resumeGame()
	{
		GameObject.Find(GameConstants.OBJ_PAUSE_SCREEN).GetComponent<TPause>().setDisactivatePauseScreen();
	}
	
	/// <summary>
	/// Wakes the dot, hides the intro prompt and title, then moves every start shortcut 1000 units
	/// down; repeated calls move them a further 1000 each time.
	/// </summary>
	public void startGame()
	{
		dotController.animationState = GameConstants.DOT_STATE_AWAKE;
		intro.hideButtonTapStart();
		intro.fadeLabelTitle();
		//hide btn
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.z);
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.z);
		if(GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2) != null)
			{
				GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.z);
			}
		
		if(GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS) != null)
		{
			// The load-previous-levels button and its panel are only touched when the button
			// exists.
			GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.z);
			GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS).transform.localScale = new Vector3 (0,0,0);
		}
	}
	
	
	/// <summary>
	/// Sets engine level 7 and loads stage4; the rest of the method still runs on the current
	/// scene's objects, because the scene load takes effect after this frame.
	/// </summary>
	public void startGameFromLvl7()
	{
		dotController.animationState = GameConstants.DOT_STATE_AWAKE;
		intro.hideButtonTapStart();
		intro.fadeLabelTitle();
		engineScript.level = 7;
		Application.LoadLevel("stage4");
		//hide btn
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.z);
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.z);
		if(GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2) != null)
			{
				GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.z);
			}
		if(GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS) != null)
		{
			GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.z);
			GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS).transform.localScale = new Vector3 (0,0,0);
		}
	}
	
	/// <summary>
	/// Sets engine level 9 and continueFromBoss, loads the listed scenes, then hides the same
	/// buttons as startGame.
	/// </summary>
	public void startGameFromBoss()
	{
		dotController.animationState = GameConstants.DOT_STATE_AWAKE;
		intro.hideButtonTapStart();
		intro.fadeLabelTitle();
				
		engineScript.level = 9;
		Application.LoadLevel("stage4");
		Application.LoadLevel("stage5");
		engineScript.continueFromBoss = true;
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.z);
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.z);
		if(GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2) != null)
			{
				GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.z);
			}
		if(GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS) != null)
		{
			GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.z);
			GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS).transform.localScale = new Vector3 (0,0,0);
		}
	}
	
	/// <summary>
	/// Loads stage8 with engine level 17 and continueFromBoss set.
	/// </summary>
	public void startGameFromBoss2()
	{
		dotController.animationState = GameConstants.DOT_STATE_AWAKE;
		intro.hideButtonTapStart();
		intro.fadeLabelTitle();
		Application.LoadLevel("stage8");
		engineScript.level = 17;		
		engineScript.continueFromBoss = true;
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.z);
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.z);
		if(GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2) != null)
			{
				GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.z);
			}
		if(GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS) != null)
		{
			GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.z);
			GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS).transform.localScale = new Vector3 (0,0,0);
		}
	}
	
	/// <summary>
	/// Loads stage7 with engine level 16 and startFromSpecificatedLevel set.
	/// </summary>
	public void startGameFromLevel17()
	{
		dotController.animationState = GameConstants.DOT_STATE_AWAKE;
		intro.hideButtonTapStart();
		intro.fadeLabelTitle();
		Application.LoadLevel("stage7");
		engineScript.startFromSpecificatedLevel  = true;		
		engineScript.level = 16;
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_BOSS).transform.position.z);
		GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_FROM_LEVEL7).transform.position.z);
		if(GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2) != null)
		{
			GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_START_SECTION_2).transform.position.z);
		}
		if(GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS) != null)
		{
			GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position = new Vector3 (GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.x,GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.y-1000, GameObject.Find(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS).transform.position.z);
			GameObject.Find(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS).transform.localScale = new Vector3 (0,0,0);
		}
	}
	
	
	public void startSection2()
	{
		// actualSection is set before saving because saveStatusGame reads it: a stored session of
		// 1 becomes 2, while a stored 3 stays 3.
		GameObject.Find(GameConstants.OBJ_SECTIONS).GetComponent<TSections>().actualSection = 2;
		GameObject.Find(GameConstants.OBJ_SECTIONS).GetComponent<TSections>().isContinue = true;
		saveStatusGame();
		Application.LoadLevel("disclaimer");
		
	}
	
	
	
	
	
	public void skipTutorial()
	{
		
		// Clears activateTutorial and marks every individual tutorial step as already shown, then
		// starts the label fade.
		engineScript.activateTutorial = false;
		engineScript.isShowTutorialSlide = true;
		engineScript.isShowTutorialJumpMiddle = true;
		engineScript.isShowTutorialTackle = true;
		engineScript.isShowTutorialOrb = true;
		engineScript.isShowTutorialDrone1 = true;
		
		fadeSkipTutorialButton = true;
	}
	
	
	
	public void retryGame()
	{
		
		if(isActivateADSReward)
		{
			if(GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT) != null)
			{
				GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().enemyDestroyed++;
			}
		}
		
		// The reward bonus is applied only when the achievements panel exists.
		engineScript.retryRun();	
	
	}
	
	public void goToTitle()
	{
		// Ignored unless the run is over or the section has ended; saving must come before
		// actualSection is reset to 0, or the save would see section 0.
		if (engineScript.showGameOver || engineScript.isEndSection) 
		{
			saveStatusGame ();
			GameObject.Find (GameConstants.OBJ_SECTIONS).GetComponent<TSections> ().actualSection = 0;
			Application.LoadLevel ("disclaimer");
		}
	}

	void fingerManager()
	{
		// The press branch runs only when no press is recorded and the release branch only when
		// one is, so one press yields exactly one of each.
		if(Input.GetMouseButtonDown(0) && !displayTap)
		{
			if(engineScript.startGame)
			{
				oldPoitionFingerX = Input.mousePosition.x;
				oldPositionFingerY = Input.mousePosition.y;  
				dotController.isShootFirstPerson = true;
			}
			displayTap = true;
		}
		if(Input.GetMouseButtonUp(0) && displayTap)
		{
			if(engineScript.startGame)
			{
				oldPoitionFingerX = 0;
				oldPositionFingerY = 0;
				dotController.isShootFirstPerson = false;
			}
			displayTap = false;
		}
		
		// In runner stages the thresholds are 3 px horizontally and 30 px vertically. For example,
		// with a press at (100,200), a pointer at (104,200) calls fingerSlideRight because 104 >
		// 103, and (100,165) calls fingerDown because 165 < 170.
		if(engineScript.startGame && displayTap)
		{
			
			float increment=0.0f;
			float yIncrement=0.0f;
			if(!engineScript.isStageShooter)
			{
				increment=3.0f;
				yIncrement=30f;
			}
			else
			{
				// Shooter stages only aim each frame and return early, skipping swipe and moto
				// handling.
				engineScript.firsTPersonAIM();
				return;
			}
			
			// The checks are independent ifs with a fixed reference, so a diagonal drag can fire a
			// horizontal and a vertical command together, and they repeat every frame while past
			// the threshold.
			if(Input.mousePosition.x > oldPoitionFingerX+increment && engineScript.inRun)
			{
				
				engineScript.fingerSlideRight();
			}
			if(Input.mousePosition.x  < oldPoitionFingerX-increment && engineScript.inRun)
			{
				
				engineScript.fingerSlideLeft();
			}
			
			if(Input.mousePosition.y < oldPositionFingerY -yIncrement && engineScript.inRun)
			{
				engineScript.fingerDown();
				
			}
			if(Input.mousePosition.y > oldPositionFingerY+yIncrement && engineScript.inRun)
			{
				engineScript.fingerUP();
			}
			
			if(GameObject.Find(GameConstants.OBJ_DOT_MOTO) != null)
			{
				// The timer grows only until it passes 0.5 s, then stays there while inShoot is
				// set each frame.
				if(timePressButtonShootMoto > 0.5f)
				{
					GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().inShoot = true;
				}
				else
				{
					timePressButtonShootMoto += Time.deltaTime;
				}
			}
			
		}
		else
		{
			// Runs on release and also whenever the game has not started, stopping moto fire and
			// resetting the hold timer.
			if(GameObject.Find(GameConstants.OBJ_DOT_MOTO) != null)
			{
					GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().inShoot = false;
					timePressButtonShootMoto = 0f;
			}
		}
	}
	
	/// <summary>
	/// Counts and score default to 0 when the achievements panel is absent, giving a one-entry
	/// trophy array.
	/// </summary>
	void saveStatusGame()
	{
		
		SaveAndLoadStatusController saveData = new SaveAndLoadStatusController();
		int numTr = 0;
		float scorePanel = 0.0f;
		
		int actualSection = GameObject.Find(GameConstants.OBJ_SECTIONS).GetComponent<TSections>().actualSection;
		int session = 0;
		float  lastRecord = 0.0f;
		if(GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT) != null)
		{
			numTr =  GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().numArchiviement;
			scorePanel = GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().score;
		}
		bool[] oldTrStatus = new bool[numTr+1];
		// trofeiStatus holds an array of numTr+1 entries before readDataInfo, and whatever
		// readDataInfo leaves there is written back unchanged.
		saveData.trofeiStatus = oldTrStatus;
		
		saveData.readDataInfo();
		session =saveData.session;
		oldTrStatus = saveData.trofeiStatus;
		lastRecord = saveData.lastRecord;
		float lastScore = saveData.lastScore;
		// lastScore becomes the current score, while lastRecord only rises. For example, a stored
		// record of 500 with a score of 300 saves lastScore 300 and keeps the record at 500.
		saveData.lastScore = scorePanel;
		// The saved session only increases: a stored 2 with actualSection 0 stays 2.
		if(session < actualSection)
		{
			saveData.session  = actualSection;
		}
		
		if(lastScore < scorePanel)
		{
			saveData.lastScore = scorePanel;
		}
		
		if(scorePanel > lastRecord)
		{
			saveData.lastRecord = scorePanel;
		}
		
		saveData.trofeiStatus = oldTrStatus;
		
		saveData.saveDataInfo();
		
	}
	
}
