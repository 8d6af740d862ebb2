/*
 * Runs one endless-runner session frame by frame. It accelerates a shared negative run speed and
 * pushes it each frame into the active stage and every tagged obstacle, power-up, tunnel and
 * barrier. It also counts obstacles the player has passed, awards points with a rising multiplier
 * and switches to a game-over flow when energy runs out. Nineteen private level methods are called
 * in order every frame; each one acts only when the level counter equals its own index minus one.
 * Each level method plays a timed transition through transitionLevel, then sets enemy-wave flags
 * and camera settings, and swaps walls, floors and scenes when its goal is met. The flags it sets
 * are read by controlEnemy.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Per-frame controller that reaches the other scene objects through GameObject.Find by name or
/// tag. Start must run before Update, because Update and the level methods dereference the
/// components cached there.
/// </summary>
public class EngineController : MonoBehaviour
{

    /// <summary>
    /// Scene objects holding the stage scripts; setStage reads the entry at index iStage - 1.
    /// </summary>
    public GameObject[] stages;
    /// <summary>
    /// Selects which entry of stages setStage wraps; only the value 1 yields a stage object in
    /// setStage.
    /// </summary>
    public int iStage = 1;
    public bool startGame = false;
    public bool inRun = false;
    /// <summary>
    /// Set to true by Update once the energy bar reports empty. While true, Update runs the
    /// game-over branch instead of the running branch, and several levels reset iobstaclePassed and
    /// show tips.
    /// </summary>
    public bool isHIT;
    /// <summary>
    /// Resolved lazily by setStage on the first unpaused Update and never replaced afterwards;
    /// every level method calls into it.
    /// </summary>
    private IStage stage;
    /// <summary>
    /// Forward speed, kept at zero or below: Update lowers it each frame and clamps it at
    /// GameConstants.MAX_SPEED_RUN. The same value is copied into every moving object's speed, so a
    /// more negative number means a faster run.
    /// </summary>
    public float speedRun = 0;
    private DotController dotController;
    private TGameOver gameOverScript;
    private TRetry retryScript;
    private TgoTitle goToTitle;
    /// <summary>
    /// While true during game over, the retry and title buttons are shown; retryRun only acts while
    /// it is true and clears it.
    /// </summary>
    public bool showGameOver = false;
    public MusicTracker musicTracker;

    /// <summary>
    /// Bounds for the random value that Update passes to generateOstacles once the run is at full
    /// speed; every level sets the two bounds equal, so the value is fixed, for example 3.5.
    /// </summary>
    public float obstacleRangeMIN = 1f;
    public float obstacleRangeMAX = 5f;
    /// <summary>
    /// Used for both bounds while the run is still speeding up, so the value passed is exactly this
    /// number.
    /// </summary>
    public float obstacleGenerationDefault = 5f;

    /// <summary>
    /// Each tutorial flag becomes true once its message has been shown and dismissed by
    /// calculateTurorialMessage, and then stays true for the rest of the session.
    /// </summary>
    public bool isShowTutorialSlide = false;
    public bool isShowTutorialJumpMiddle = false;
    public bool isShowTutorialTackle = false;
    public bool isShowTutorialOrb = false;
    public bool isShowTutorialDrone1 = false;

    /// <summary>
    /// Exclusive upper bound for Random.Range(0, loadObstacleType) in Update. With 5 the obstacle
    /// kind is 0 to 4; with 0 or 1 it is always 0.
    /// </summary>
    public int loadObstacleType = 1;
    private bool isSoundVoiceDroneAttack1 = false;
    /// <summary>
    /// One-shot requests: a level sets one to true, and controlEnemy spawns that enemy type and
    /// clears it the same frame.
    /// </summary>
    public bool activateEnemyType1 = false;
    public bool activateEnemyType2 = false;
    public bool activateEnemyType3 = false;
    public bool activateEnemyType4 = false;

    /// <summary>
    /// Number of enemies requested with each wave of the matching type, passed to
    /// stage.generateEnemy.
    /// </summary>
    public int numEnemyGeneration = 1;
    public int numEnemyGenerationType2 = 1;
    public int numEnemyGenerationType3 = 1;
    public int numEnemyGenerationType4 = 1;

    /// <summary>
    /// Count of completed levels. The method levelN runs only while level equals N - 1 and raises
    /// it when its goal is met.
    /// </summary>
    public int level = 0;
    public bool activateTutorial = false;
    /// <summary>
    /// Seconds accumulated during level 1; every 20 seconds it resets and the stage tutorial step
    /// advances.
    /// </summary>
    private float tutorialTime = 0;
    /// <summary>
    /// Pass threshold for the next level. Progress needs iobstaclePassed to exceed it, so 7 means 8
    /// obstacles passed.
    /// </summary>
    public int maxNumberObstacle = 0;
    /// <summary>
    /// Raised by moveElements once per obstacle that moves beyond the player on z; cleared on a new
    /// level, during transitions and by hits in most levels.
    /// </summary>
    public int iobstaclePassed = 0;
    /// <summary>
    /// Transition clock read by transitionLevel. Setting it to 1 starts a transition that lasts
    /// until it reaches 5, about 4 seconds of game time.
    /// </summary>
    private float timeTransitionLevel = 0;
    public bool isFollowbyEnemy = false;
    private ScorePoint dotScorePoint;
    private bool isGameOver = false;
    private TEnergyBar energyBar;
    /// <summary>
    /// Keeps the level-up voice to one playback per transition; transitionLevel clears it when the
    /// transition ends.
    /// </summary>
    private bool voiceLevelUp = false;
    /// <summary>
    /// Once true, Update picks the boss track for the current section instead of the normal level
    /// music.
    /// </summary>
    public bool isBossLevel = false;
    /// <summary>
    /// When true, levels 10 and 18 skip their normal goal and jump straight to the boss setup.
    /// </summary>
    public bool continueFromBoss = false;
    /// <summary>
    /// Switches Update to the ending behaviour: the run slows down to a stop and the camera zooms
    /// in, and nothing else runs.
    /// </summary>
    public bool isEndSection = false;
    /// <summary>
    /// Picks music, tutorial tips, the Start continue path and the TunnelKBorg update; only values
    /// 1 and 2 are tested.
    /// </summary>
    public int gameSection = 1;
    /// <summary>
    /// Field of view the ending zoom stops at; Start sets it to 5, or to 10 in section 2.
    /// </summary>
    public float cameraEndingView = 5;
    /// <summary>
    /// Score multiplier for passed obstacles. It starts at 1, rises by one with each pass and drops
    /// back to 1 on every frame spent hit.
    /// </summary>
    private int moltiplicator = 1;
    /// <summary>
    /// Latched on by controlEnemy when type 1 or 2 enemies spawn, and never cleared here. From then
    /// on Update asks the stage for a spinner power-up whenever the player has no active spinner.
    /// </summary>
    private bool activatePowerUpSpinDisc = false;
    private bool activatePowerUpSword = false;
    public bool inCameraFollow = false;
    /// <summary>
    /// Seconds the camera has followed an RWbot during level 14; reset to 0 once it passes 5.
    /// </summary>
    private float timeCameraFollowEnemy = 0;
    public bool activatePowerUpCannon = false;
    /// <summary>
    /// Number of enemy waves counted while the player rides the moto. Levels 14, 16, 17 and 18 end
    /// or switch phase on it and reset it to 0.
    /// </summary>
    private int numWaveEnemy = 0;
    public bool isStageShooter = false;
    /// <summary>
    /// Clock of the first-person shooter sequence in levels 16 and 18. It advances only while the
    /// player rides the moto unhit and stops advancing once it exceeds 13.
    /// </summary>
    private float timeShooterMode = 0;
    /// <summary>
    /// Limits how long obstacles are cleared while every RWbot is at or below the player's z; it
    /// restarts whenever one is ahead.
    /// </summary>
    private float timeRebuildObstacles = 0;
    /// <summary>
    /// When true, level 17 skips its waves on the first frame after its transition and jumps
    /// straight to the stage 8 setup.
    /// </summary>
    public bool startFromSpecificatedLevel = false;

    /// <summary>
    /// Makes Update return at once, freezing all movement, spawning and level logic.
    /// </summary>
    public bool isPauseGame = false;

    /// <summary>
    /// Caches the scene components, shows the saved record, and in section 2 restores the saved
    /// score and can start the game immediately. Each Find assumes the named object exists; a
    /// missing one throws on the following member access.
    /// </summary>
    void Start()
    {
        dotController = GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>();
        gameOverScript = GameObject.Find(GameConstants.OBJ_TXTGAMEOVER).GetComponent<TGameOver>();

        // GetComponentsInChildren also searches the found object itself. Index 0 takes the first
        // match and throws when there is none.
        TRetry[] serchRetryScript = GameObject.Find(GameConstants.OBJ_BTNRETRY).GetComponentsInChildren<TRetry>();
        retryScript = serchRetryScript[0];

        TgoTitle[] seachGoToTitle = GameObject.Find(GameConstants.OBJ_BTN_GO_TO_TITLE).GetComponentsInChildren<TgoTitle>();
        goToTitle = seachGoToTitle[0];

        musicTracker = GameObject.Find(GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker>();

        musicTracker.setVolume(5);
        // Starting at 1 makes the first level method open with a full transition at once.
        timeTransitionLevel = 1;
        dotScorePoint = GameObject.Find(GameConstants.OBJ_DOT_SCORE).GetComponent<ScorePoint>();
        energyBar = GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>();
        voiceLevelUp = false;
        cameraEndingView = 5;
        GameObject.Find(GameConstants.TXT_VERSION).GetComponent<Text>().text = "build v." + Application.version;

        // The trophy status array is sized to the achievement count and assigned before
        // readDataInfo runs. After the read, lastRecord and lastScore are taken from the same
        // object.
        SaveAndLoadStatusController sSave = new SaveAndLoadStatusController();
        ArchiviementControl a = new ArchiviementControl();
        int dimTropheis = a.numArchiviement;
        bool[] tropheis = new bool[dimTropheis];
        sSave.trofeiStatus = tropheis;

        sSave.readDataInfo();


        float recordRead = sSave.lastRecord;
        float scoreLoaded = sSave.lastScore;
        GameObject.Find(GameConstants.TXT_RECORD).GetComponent<Text>().text = "Record: " + recordRead;

        // Section 2 resumes a run. The player object gets a restart animation state, the ending
        // zoom stops at 10 instead of 5, and the total score is seeded from the saved value.
        if (gameSection == 2)
        {
            dotController.animationState = GameConstants.DOT_STATE_RESTART_TO_BE_CONTINUE;
            cameraEndingView = 10;
            // The cast to long drops any fractional part, so a saved 1234.7 becomes 1234.
            long newScore = (long)scoreLoaded;
            Debug.Log("Score load = " + scoreLoaded);
            GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().fullPoint = newScore;
            // When the sections object reports a continue, the game starts through the tap
            // controller without waiting for input.
            if (GameObject.Find(GameConstants.OBJ_SECTIONS).GetComponent<TSections>().isContinue)
            {
                GameObject.Find("tapUI").GetComponent<TapController>().startGame();
            }
        }
    }

    /// <summary>
    /// Shows one random tip for the given section. typeTips is the exclusive upper bound of the
    /// draw, so 4 picks cases 0 to 3 and 7 covers all seven section-1 tips. A draw without a
    /// matching case, or a section other than 1 or 2, shows nothing.
    /// </summary>
    public void generateTutorialTips(int typeTips, int _section)
    {
        int tutorialType = Random.Range(0, typeTips);
        if (_section == 1)
        {
            switch (tutorialType)
            {
                case 0:
                    generateTutorialMessage("remember to click on obstacle to jump it!");
                    break;
                case 1:
                    generateTutorialMessage("slide finger left or right to dodge obstacle");
                    break;
                case 2:
                    generateTutorialMessage("slide finger down for tackle");
                    break;
                case 3:
                    generateTutorialMessage("grab energy cube for restore energy!");
                    break;
                case 4:
                    generateTutorialMessage("grab spinner power up for destroy enemy!");
                    break;
                case 5:
                    generateTutorialMessage("grab shield for protection again enemy shoot and obstacles!");
                    break;
                case 6:
                    generateTutorialMessage("grab sword powerup for deflect enemy shoot!");
                    break;
            }
        }

        if (_section == 2)
        {
            switch (tutorialType)
            {
                case 0:
                    generateTutorialMessage("grab cannon power up and presse finger on screen\nfor shoot with moto!");
                    break;
                case 1:
                    generateTutorialMessage("slide finger left or right to dodge obstacle");
                    break;
                case 2:
                    generateTutorialMessage("destroy airship for grap energy cube");
                    break;
                case 3:
                    generateTutorialMessage("use finger to aim in first person view!");
                    break;
                case 4:
                    generateTutorialMessage("destroy red barrier for collect points");
                    break;
            }
        }

    }

    /// <summary>
    /// Shows a message only when the tutorial panel exists and is not already showing one. So
    /// callers that run every frame, such as the hit branches, do not replace a visible tip; a new
    /// one appears after the current one closes.
    /// </summary>
    public void generateTutorialMessage(string message)
    {
        if (GameObject.Find(GameConstants.OBJ_TUTORIAL_PANEL) != null)
        {
            if (!GameObject.Find(GameConstants.OBJ_TUTORIAL_PANEL).GetComponent<Ttutorial>().showTutorial)
            {
                GameObject.Find(GameConstants.OBJ_TUTORIAL_PANEL).GetComponent<Ttutorial>().showTutorialMessage(message);
            }
        }
    }

    /// <summary>
    /// Spawns a floating "+points" label at the player's position by cloning the score object found
    /// by name, then schedules the clone for destruction after 0.5 seconds.
    /// </summary>
    public void generationDotScore(int singlepoint)
    {
        Vector3 pos;
        Quaternion rot;
        GameObject objPoint = GameObject.Find(GameConstants.OBJ_DOT_SCORE);
        pos.x = GameObject.Find(GameConstants.OBJ_DOT).transform.position.x;
        pos.y = GameObject.Find(GameConstants.OBJ_DOT).transform.position.y;
        pos.z = GameObject.Find(GameConstants.OBJ_DOT).transform.position.z;
        rot = Quaternion.Euler(0, 0, 0);
        GameObject scorePoint = Instantiate(objPoint, pos, rot);
        ScorePoint obj = scorePoint.GetComponent<ScorePoint>();
        // Marking the clone with ID 1 tells it apart from the template object it was copied from;
        // isScorePresent relies on this non-zero ID.
        obj.ID = 1;
        obj.setPointText("+" + singlepoint);
        GameObject.Destroy(scorePoint, 0.5f);
    }

    /// <summary>
    /// Reports whether any object tagged as a score dot has a non-zero ID, which is true while at
    /// least one clone from generationDotScore is still alive.
    /// </summary>
    private bool isScorePresent()
    {
        bool isPresent = false;
        GameObject[] scorep = GameObject.FindGameObjectsWithTag(GameConstants.DOT_SCORE_TAG);
        foreach (GameObject item in scorep)
        {
            if (item != null)
            {
                ScorePoint so = item.GetComponent<ScorePoint>();
                if (so.ID != 0)
                {
                    isPresent = true;
                }
            }
        }
        return isPresent;
    }

    /*******LEVEL 1*******/
    private void level1()
    {
        // Level 1 is the tutorial. It starts only after Update has set inRun, once the run has
        // nearly reached full speed.
        if (level == 0 && inRun)
        {
            obstacleRangeMIN = 6f;
            obstacleRangeMAX = 6f;

            // The return value is ignored, so the tutorial timing below keeps running during the
            // opening transition as well.
            transitionLevel(level + 1, false, string.Empty);

            // A step of -1 means no tutorial is active; it is set to 0 the first time so the stage
            // starts the first tutorial step.
            if (stage.getTutorialStep() == -1)
            {
                stage.setTutorialStep(0);
            }

            // Counting only the increments made here, the step reaches 4 after four 20-second
            // periods, so level 1 lasts over 80 seconds.
            tutorialTime += Time.deltaTime;

            if (tutorialTime > 20f)
            {
                tutorialTime = 0;
                stage.setTutorialStep(stage.getTutorialStep() + 1);
            }
            if (tutorialTime > 20f)
            {
                tutorialTime = 0;
                stage.setTutorialStep(stage.getTutorialStep() + 1);
            }
            if (isHIT)
            {
                generateTutorialTips(4, 1);
            }

            // All three obstacle tutorials (slide, jump, tackle) must have been seen and the step
            // must be beyond 3 before the run moves to level 1.
            if (isShowTutorialSlide && isShowTutorialJumpMiddle && isShowTutorialTackle && stage.getTutorialStep() > 3)
            {
                level = 1;
                activateEnemyType1 = false;
                obstacleRangeMIN = 4;
                obstacleRangeMAX = 4;
                stage.setTutorialStep(-1);
                activateTutorial = false;
                timeTransitionLevel = 1;
                iobstaclePassed = 0;
                // After level 1, iobstaclePassed must exceed 7, so level 2 ends on the eighth
                // obstacle passed without a hit.
                maxNumberObstacle = 7;
            }
        }
    }

    /*******LEVEL 2*******/
    private void level2()
    {
        if (level == 1)
        {
            // While the transition runs, the pass counter and the help arrow counter are kept at
            // zero, so progress starts only once play resumes.
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
                if (GameObject.Find(GameConstants.OBJ_COUNTER_HELP) != null)
                {
                    GameObject.Find(GameConstants.OBJ_COUNTER_HELP).GetComponent<HelpCounterArrowController>().resetCounter();
                }
            }
            else
            {
                // A hit here wipes the progress, so the required passes must come in one unbroken
                // streak.
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(4, 1);
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 2;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 7;

                    // Loads the scene named stage2 with the legacy Application.LoadLevel call
                    // after the counters for the next level are set.
                    Application.LoadLevel("stage2");
                }
            }
        }
    }

    /*******LEVEL 3*******/
    private void level3()
    {
        if (level == 2)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
                generateTutorialMessage("grab power up spinner shape and click on enemy for destroy it");
            }
            else
            {
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(6, 1);
                }
                // Whenever the stage reports no enemies, a new wave of two type-1 enemies is
                // requested, so waves keep coming until the pass goal is met.
                if (!stage.isEnemyPresent())
                {
                    // The flag is never cleared in this class, so this voice plays at most once
                    // per controller instance.
                    if (!isSoundVoiceDroneAttack1)
                    {
                        generateVoiceEffect(GameConstants.VOICE_ACTIVATE_PROTECTION_PROGRAM, 1);
                        isSoundVoiceDroneAttack1 = true;
                    }
                    activateEnemyType1 = true;
                    numEnemyGeneration = 2;
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 3;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3f;
                    obstacleRangeMAX = 3f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;

                    // Swaps the two left and two right wall pieces for the objects found by these
                    // names; this assumes they are in the loaded scene.
                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage2"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage2"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage2"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage2"));
                    generateVoiceEffect(GameConstants.VOICE_ABNORMAL_ACTIVITY_1, 0.5f);
                }
            }
        }
    }

    /*******LEVEL 4*******/
    private void level4()
    {
        // Same pattern as level 3, with waves of three type-1 enemies and a goal of more than 15
        // passes.
        if (level == 3)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
                generateTutorialMessage("grab power up shield for protection");
            }
            else
            {
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(6, 1);
                }
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType1 = true;
                    numEnemyGeneration = 3;
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 4;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 2.5f;
                    obstacleRangeMAX = 2.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                }
            }
        }
    }

    /*******LEVEL 5*******/
    private void level5()
    {
        // Waves of four type-1 enemies. Reaching the goal loads the scene stage3 and sets 15 as
        // the pass goal again.
        if (level == 4)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
            }
            else
            {
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(6, 1);
                }
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType1 = true;
                    numEnemyGeneration = 4;
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 5;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 2.5f;
                    obstacleRangeMAX = 2.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    Application.LoadLevel("stage3");
                }
            }
        }
    }

    /*******LEVEL 6*******/
    private void level6()
    {
        // Level 6 switches to type-2 enemies. activateEnemyType1 is cleared in the same frame it
        // would be read, so numEnemyGeneration has no effect here.
        if (level == 5)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
                generateTutorialMessage("destroy all enemy for receive power up or energy cube");
            }
            else
            {
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(6, 1);
                }
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType1 = false;
                    activateEnemyType2 = true;
                    numEnemyGeneration = 2;
                    numEnemyGenerationType2 = 2;
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 6;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 13;

                    // Besides the walls, the floor pieces are replaced too, here with the stage3
                    // objects.
                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage3"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage3"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage3"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage3"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage3"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage3"));
                    generateVoiceEffect(GameConstants.VOICE_ACTIVATE_PROTECTION_PROGRAM, 1);
                }
            }
        }
    }

    /*******LEVEL 7*******/
    private void level7()
    {
        // Waves mix two type-1 and three type-2 enemies. Meeting the goal loads the scene stage4.
        if (level == 6)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
            }
            else
            {
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(6, 1);
                }
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType1 = true;
                    activateEnemyType2 = true;
                    numEnemyGeneration = 2;
                    numEnemyGenerationType2 = 3;
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 7;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 2.5f;
                    obstacleRangeMAX = 2.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;

                    Application.LoadLevel("stage4");
                }
            }
        }
    }

    /// <summary>
    /// Four type-1 plus three type-2 per wave. Meeting the goal starts the pyramid scene and moves
    /// the stage top down by 1000.
    /// </summary>
    private void level8()
    {
        if (level == 7)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
            }
            else
            {
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(7, 1);
                }
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType1 = true;
                    activateEnemyType2 = true;
                    numEnemyGeneration = 4;
                    numEnemyGenerationType2 = 3;
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 8;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;

                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage4"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage4"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage4"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage4"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage4"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage4"));

                    GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).GetComponent<PyramidController>().activatePyramidScene = true;
                    stage.moveTopY(-1000);
                }
            }
        }
    }

    /// <summary>
    /// Same wave pattern as level 8 with two of each type. Meeting the goal loads the scene stage5.
    /// </summary>
    private void level9()
    {
        if (level == 8)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
            }
            else
            {
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(7, 1);
                }
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType1 = true;
                    activateEnemyType2 = true;
                    numEnemyGeneration = 2;
                    numEnemyGenerationType2 = 2;
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 9;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    Application.LoadLevel("stage5");
                }
            }
        }
    }

    /// <summary>
    /// Level 10 does not end on a pass count. It ends when the pyramid reports the player inside,
    /// and here a hit does not reset the counter.
    /// </summary>
    private void level10()
    {
        if (level == 9)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
            }
            else
            {
                if (isHIT)
                {
                    generateTutorialTips(7, 1);
                }
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType1 = true;
                    activateEnemyType2 = true;
                    numEnemyGeneration = 2;
                    numEnemyGenerationType2 = 2;
                }
                // The continue path puts the pyramid 210 units ahead of the player on z and forces
                // insidePyramid. The check just below then succeeds in the same frame.
                if (continueFromBoss)
                {
                    GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).transform.position = new Vector3(GameObject.Find(GameConstants.OBJ_DOT).transform.position.x,
                                                                                                     GameObject.Find(GameConstants.OBJ_DOT).transform.position.y,
                                                                                                     GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 210);
                    GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).GetComponent<PyramidController>().insidePyramid = true;
                    stage.moveTopY(-1000);
                }

                if (GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).GetComponent<PyramidController>().insidePyramid)
                {
                    level = 10;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 5f;
                    obstacleRangeMAX = 5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;

                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage5"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage5"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage5"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage5"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage5"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage5"));

                    // Starts the boss track forced with the second argument true and at volume
                    // 0.2, then activates the QBorg boss with a warning voice.
                    musicTracker.playMusic(GameConstants.MUSIC_BOSS, true);
                    musicTracker.setVolume(0.2f);
                    GameObject.Find(GameConstants.OBJ_QBORG).GetComponent<QBorgController>().activateBoss = true;
                    generateVoiceEffect(GameConstants.VOICE_WARNING_ACTIVATE_QBORG, 0.8f);
                }
            }
        }
    }

    /// <summary>
    /// The QBorg boss level. Passing true to transitionLevel shows "BOSS!" instead of a level
    /// number.
    /// </summary>
    private void level11()
    {
        if (level == 10)
        {
            if (!transitionLevel(level + 1, true, string.Empty))
            {
                iobstaclePassed = 0;
                generateTutorialMessage("grab power up sword!");
            }
            else
            {
                isBossLevel = true;
                if (isHIT)
                {
                    generateTutorialTips(7, 1);
                }
                // Enemies spawn only when the stage is empty and the boss component asks for
                // reinforcements.
                if (!stage.isEnemyPresent() && GameObject.Find(GameConstants.OBJ_QBORG).GetComponent<QBorgController>().callRenforcement)
                {
                    activateEnemyType1 = true;
                    activateEnemyType2 = true;
                    numEnemyGeneration = 2;
                    numEnemyGenerationType2 = 2;

                }
                else
                {
                    // Clearing the flags every other frame keeps any earlier request from spawning
                    // a wave while the boss has not asked for one.
                    activateEnemyType1 = false;
                    activateEnemyType2 = false;
                }

                if (iobstaclePassed > maxNumberObstacle)
                {
                    // This branch keeps level at 10 and only resets spacing and counters; nothing
                    // in this method raises level above 10.
                    level = 10;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 2f;
                    obstacleRangeMAX = 2f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                }
            }
        }
    }

    /************SCENARIO SHIP INTERN**************/
    private void level12()
    {
        if (level == 11)
        {
            // A non-empty message replaces the level text with "RUN!!!". During the transition,
            // loadObstacleType is set to 5 so obstacle kinds 0 to 4 appear.
            if (!transitionLevel(level + 1, false, "RUN!!!"))
            {
                iobstaclePassed = 0;
                loadObstacleType = 5;
            }
            else
            {
                if (isHIT)
                {
                    generateTutorialTips(3, 2);
                }

                // activatePyramidExit is set just before the test, so in practice the exit waits
                // only on isExitPyramid.
                GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).GetComponent<PyramidController>().activatePyramidExit = true;
                if (GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).GetComponent<PyramidController>().isExitPyramid && GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).GetComponent<PyramidController>().activatePyramidExit)
                {
                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage6"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage6"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage6"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage6"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage6"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage6"));

                    // Moves the pyramid 1000 units down so it leaves the track, then clears its
                    // exit request so this setup runs once.
                    GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).transform.position = new Vector3(GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).transform.position.x,
                                                                                                     GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).transform.position.y - 1000,
                                                                                                     GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).transform.position.z);
                    GameObject.Find(GameConstants.OBJ_BOSS_PYRAMID).GetComponent<PyramidController>().activatePyramidExit = false;

                    level = 12;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    // Destroys the scene object named [GAMEL5] when level 12 begins.
                    Destroy(GameObject.Find("[GAMEL5]"));
                }
            }
        }
    }

    private void level13()
    {
        if (level == 12)
        {
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
                if (GameObject.Find(GameConstants.OBJ_COUNTER_HELP) != null)
                {
                    GameObject.Find(GameConstants.OBJ_COUNTER_HELP).GetComponent<HelpCounterArrowController>().resetCounter();
                }
            }
            else
            {
                // MAX_SPEED_RUN is a shared static value on GameConstants. Setting it to -4
                // changes the top speed for every reader from then on.
                GameConstants.MAX_SPEED_RUN = -4;
                activatePowerUpCannon = true;
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType4 = true;
                    // The integer Random.Range excludes its upper bound, so one to three type-4
                    // enemies spawn.
                    numEnemyGenerationType4 = Random.Range(1, 4);
                }
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(3, 2);
                }
                else
                {
                    if (dotController.dotWithMoto)
                    {
                        // Update clamps to MAX_SPEED_RUN before levelControl runs, so this step
                        // lands after the clamp. With MAX_SPEED_RUN at -4, the stage moves at
                        // -4.05 this frame and is clamped back before the next frame's move.
                        speedRun -= 0.05f;
                    }
                }
                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 13;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    // Raises the background tower by one step as the level ends; later moto levels
                    // do the same.
                    GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();
                }
            }
        }
    }

    private void level14()
    {
        if (level == 13)
        {
            // Level 14 ends after more than three counted waves, so a fourth wave must start while
            // the player rides the moto.
            int maxEnemy = 3;
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
                // inCameraFollow is set on every transition frame. moveEnemys then points the
                // camera at any live RWbot until the timer below turns it off.
                inCameraFollow = true;
                generateTutorialMessage("grab power up cannon and press finger on screen\nfor destroy enemys!");
            }
            else
            {
                // Each empty stage triggers a new wave of type-4 and type-3 enemies. It counts
                // toward the goal only when the player is on the moto.
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType4 = true;
                    numEnemyGenerationType4 = Random.Range(1, 4);
                    activateEnemyType3 = true;
                    numEnemyGenerationType3 = 3;
                    activatePowerUpCannon = true;
                    if (dotController.dotWithMoto)
                    {
                        numWaveEnemy++;
                    }
                }
                if (isHIT)
                {
                    generateTutorialTips(3, 2);
                }

                if (inCameraFollow)
                {
                    // Fires on the one frame where the follow timer crosses 3.1 seconds, so the
                    // warning voice plays once per follow period.
                    if (timeCameraFollowEnemy <= 3.1f && timeCameraFollowEnemy + Time.deltaTime > 3.1f)
                    {
                        GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateVoiceEffect(GameConstants.VOICE_WARNING_RWBOT_ATTACK, 1);
                    }
                    // After 5 seconds the camera goes back to the player camera point at distance
                    // 900 and follow mode ends.
                    if (timeCameraFollowEnemy > 5)
                    {
                        CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                        CameraController.instance.distance = 900;
                        CameraController.instance.xCord = 0;
                        CameraController.instance.height = 0;
                        timeCameraFollowEnemy = 0;
                        inCameraFollow = false;
                    }
                    timeCameraFollowEnemy += Time.deltaTime;
                }
                if (dotController.dotWithMoto)
                {
                    // Raises the camera height to 100 every frame while riding the moto in this
                    // level.
                    CameraController.instance.height = 100;
                }

                if (numWaveEnemy > maxEnemy)
                {
                    numWaveEnemy = 0;
                    level = 14;
                    activateEnemyType1 = false;
                    activateEnemyType2 = false;
                    activateEnemyType3 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    inCameraFollow = false;
                    loadObstacleType = 5;

                    CameraController.instance.distance = -700;
                    CameraController.instance.height = 0;
                    activatePowerUpCannon = false;

                    // Loads the scene stage6 after the counters and camera values for level 15 are
                    // set.
                    Application.LoadLevel("stage6");
                    GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();
                }
            }
        }
    }

    private void level15()
    {
        if (level == 14)
        {
            // Keeps the moto cannon off on every transition frame.
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
                iobstaclePassed = 0;
            }
            else
            {
                GameConstants.MAX_SPEED_RUN = -4;
                activatePowerUpCannon = true;
                if (!stage.isEnemyPresent())
                {
                    activateEnemyType4 = true;
                    // One or two type-4 enemies per wave, since the upper bound 3 is excluded.
                    numEnemyGenerationType4 = Random.Range(1, 3);
                }

                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(4, 2);
                }
                else
                {
                    if (dotController.dotWithMoto)
                    {
                        speedRun -= 0.05f;
                    }
                }


                if (iobstaclePassed > maxNumberObstacle)
                {
                    level = 15;
                    activateEnemyType1 = false;
                    obstacleRangeMIN = 3.5f;
                    obstacleRangeMAX = 3.5f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    // With loadObstacleType 0, Random.Range(0, 0) returns 0, so only obstacle kind
                    // 0 is generated.
                    loadObstacleType = 0;

                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage7"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage7"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage7"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage7"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage7"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage7"));

                    // Activates every object tagged with the scenario tag through
                    // activateScenarioTransition, then destroys [GAMEL6].
                    activateScenarioTransition(GameConstants.SCENARIO_L6);

                    GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();
                    Destroy(GameObject.Find("[GAMEL6]"));
                }
            }
        }
    }

    private void level16()
    {
        if (level == 15)
        {
            // Level 16 ends when numWaveEnemy exceeds 2, that is on the third counted type-3 wave.
            int maxCannonReplay = 2;
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                iobstaclePassed = 0;
                generateTutorialMessage("use finger to aim in first person view!");
            }
            else
            {
                // The shooter sequence runs only while the player rides the moto unhit. Any other
                // frame resets its clock (see the else branch).
                if (!isHIT && dotController.dotWithMoto)
                {
                    // Applied on every frame while the clock is between 6 and 7 seconds: the
                    // camera moves far to the side, targets the rifle object and shooter mode
                    // turns on.
                    if ((timeShooterMode > 6f && timeShooterMode < 7f))
                    {
                        CameraController.instance.height = 0;
                        CameraController.instance.xCord = -5000;
                        CameraController.instance.distance = 5000;
                        CameraController.instance.damping = 4;
                        CameraController.instance.target = GameObject.Find("riffleCalce").transform;
                        isStageShooter = true;
                    }

                    // After 10 seconds the player switches to the moto-aim animation state.
                    if (timeShooterMode > 10)
                    {
                        dotController.animationState = GameConstants.DOT_STATE_GET_MOTO_AIM;
                    }

                    // Past 13 seconds the clock stops advancing, so this block then runs every
                    // frame. It sets the first-person camera, zeroing the distance unless the
                    // player already shoots in first person, and keeps enemies coming.
                    if (timeShooterMode > 13)
                    {
                        if (timeShooterMode > 10)
                        {
                            dotController.animationState = GameConstants.DOT_STATE_GET_MOTO_AIM;
                        }
                        if (!dotController.isShootFirstPerson)
                        {
                            CameraController.instance.distance = 0;
                        }
                        CameraController.instance.height = 0;
                        CameraController.instance.xCord = 0;
                        CameraController.instance.damping = 4;

                        if (!stage.isEnemyPresentByType(3))
                        {
                            activateEnemyType3 = true;
                            numEnemyGenerationType3 = 3;
                            if (dotController.dotWithMoto)
                            {
                                numWaveEnemy++;
                            }
                        }
                        // Type-4 enemies are refilled on their own whenever none are present; only
                        // type-3 waves count toward the goal.
                        if (!stage.isEnemyPresentByType(4))
                        {
                            activateEnemyType4 = true;
                            numEnemyGenerationType4 = Random.Range(1, 4);
                        }
                    }
                    else
                    {
                        timeShooterMode += Time.deltaTime;
                    }
                    // While aiming, the camera stays locked on the rifle object.
                    if (dotController.animationState == GameConstants.DOT_STATE_GET_MOTO_AIM)
                    {
                        CameraController.instance.target = GameObject.Find("riffleCalce").transform;
                    }

                    // On the exit, the camera goes back behind the player at distance 400 and the
                    // moto state is cleared. The animation returns to picking up the moto, and the
                    // scene stage7 is loaded.
                    if (numWaveEnemy > maxCannonReplay)
                    {
                        numWaveEnemy = 0;
                        level = 16;
                        activateEnemyType1 = false;
                        obstacleRangeMIN = 3.0f;
                        obstacleRangeMAX = 3.0f;
                        stage.setTutorialStep(-1);
                        activateTutorial = false;
                        timeTransitionLevel = 1;
                        iobstaclePassed = 0;
                        maxNumberObstacle = 15;
                        loadObstacleType = 5;
                        isStageShooter = false;

                        CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                        CameraController.instance.distance = 400;
                        dotController.dotAimState = false;
                        dotController.isGetMoto = false;
                        dotController.animationState = GameConstants.DOT_STATE_GET_MOTO;
                        activatePowerUpCannon = true;
                        GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();
                        Application.LoadLevel("stage7");
                    }
                }
                else
                {
                    // A hit or leaving the moto restarts the whole sequence from 0 seconds, so the
                    // 6-, 10- and 13-second steps play again.
                    CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                    dotController.dotAimState = false;
                    timeShooterMode = 0;
                }
            }
        }

    }

    private void level17()
    {
        if (level == 16)
        {
            int maxCannonReplay = 2;
            // The cannon is turned off and then on again in the same frame, so it is on when each
            // transition frame ends.
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
                iobstaclePassed = 0;
                GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = true;
            }
            else
            {
                // Jump path. It applies the same stage 8 setup as the normal exit, destroys both
                // [GAMEL5] and [GAMEL6], and the rest of this method still runs in the same frame.
                if (startFromSpecificatedLevel)
                {
                    numWaveEnemy = 0;
                    level = 17;
                    activateEnemyType1 = false;
                    activateEnemyType2 = false;
                    activateEnemyType3 = false;
                    activateEnemyType4 = false;
                    obstacleRangeMIN = 3.0f;
                    obstacleRangeMAX = 3.0f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    loadObstacleType = 5;
                    isStageShooter = false;

                    CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                    CameraController.instance.distance = -700;
                    dotController.dotAimState = false;
                    dotController.isGetMoto = false;
                    activatePowerUpCannon = false;
                    GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();

                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage8"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage8"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage8"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage8"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage8"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage8"));
                    GameObject.Find(GameConstants.OBJ_RCITY).GetComponent<RCity>().isActivateCity = true;

                    activateScenarioTransition(GameConstants.SCENARIO_L6);
                    timeShooterMode = 0;
                    Application.LoadLevel("stage8");
                    Destroy(GameObject.Find("[GAMEL5]"));
                    Destroy(GameObject.Find("[GAMEL6]"));
                }

                // Sets the shared top speed to -4 again on every frame of this level.
                GameConstants.MAX_SPEED_RUN = -4;

                if (!stage.isEnemyPresentByType(3))
                {
                    activateEnemyType3 = true;
                    // One to four type-3 enemies per wave; each wave that starts on the moto adds
                    // to numWaveEnemy.
                    numEnemyGenerationType3 = Random.Range(1, 5);
                    if (dotController.dotWithMoto)
                    {
                        numWaveEnemy++;
                    }
                }
                if (!stage.isEnemyPresentByType(4))
                {
                    activateEnemyType4 = true;
                    // Random.Range(1, 2) always returns 1, so exactly one type-4 enemy is
                    // requested.
                    numEnemyGenerationType4 = Random.Range(1, 2);
                }

                // Recycles the tunnel. Once it is more than 650 units beyond the player on z, it
                // moves to 600 below the player, for example from 651 to -600 when the player is
                // at 0.
                if (GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 650)
                {
                    GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position = new Vector3(GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position.x,
                                                                                               GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position.y,
                                                                                               GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 600);
                }
                if (isHIT)
                {
                    iobstaclePassed = 0;
                    generateTutorialTips(5, 2);
                }
                else
                {
                    if (dotController.dotWithMoto)
                    {
                        speedRun -= 0.05f;
                    }
                }
                // After a third counted wave (more than 2), the walls and floors switch to stage 8
                // and the city object is activated. Then the scene stage8 loads and [GAMEL7] is
                // destroyed.
                if (numWaveEnemy > maxCannonReplay)
                {
                    numWaveEnemy = 0;
                    level = 17;
                    activateEnemyType1 = false;
                    activateEnemyType2 = false;
                    activateEnemyType3 = false;
                    activateEnemyType4 = false;
                    obstacleRangeMIN = 2.8f;
                    obstacleRangeMAX = 2.8f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    loadObstacleType = 5;
                    isStageShooter = false;

                    CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                    CameraController.instance.distance = -700;
                    dotController.dotAimState = false;
                    dotController.isGetMoto = false;
                    dotController.animationState = GameConstants.DOT_STATE_GET_MOTO;
                    activatePowerUpCannon = false;
                    GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();

                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage8"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage8"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage8"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage8"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage8"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage8"));
                    GameObject.Find(GameConstants.OBJ_RCITY).GetComponent<RCity>().isActivateCity = true;

                    activateScenarioTransition(GameConstants.SCENARIO_L6);
                    timeShooterMode = 0;
                    Application.LoadLevel("stage8");
                    Destroy(GameObject.Find("[GAMEL7]"));
                }
            }
        }
    }

    private void level18()
    {
        if (level == 17)
        {
            // Level 18 has two phases. Running phase: until more than 10 obstacles are passed.
            // Shooter phase: then runs while fewer than 2 waves are counted. The tunnel's
            // isInStage flag then starts level 19.
            int maxGamePhase = 10;
            int maxCannonReplay = 2;
            if (!transitionLevel(level + 1, false, string.Empty))
            {
                GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
                iobstaclePassed = 0;
            }
            else
            {
                // The continue path jumps straight to level 18 with the stage 9 walls and floors
                // and the second boss track. It also moves the tower out of view.
                if (continueFromBoss)
                {
                    Destroy(GameObject.Find("[GAMEL5]"));
                    Destroy(GameObject.Find("[GAMEL6]"));
                    numWaveEnemy = 0;
                    level = 18;
                    activateEnemyType1 = false;
                    activateEnemyType2 = false;
                    activateEnemyType3 = false;
                    activateEnemyType4 = false;
                    obstacleRangeMIN = 2.8f;
                    obstacleRangeMAX = 2.8f;
                    stage.setTutorialStep(-1);
                    activateTutorial = false;
                    timeTransitionLevel = 1;
                    iobstaclePassed = 0;
                    maxNumberObstacle = 15;
                    loadObstacleType = 5;
                    isStageShooter = false;

                    CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                    CameraController.instance.distance = -700;
                    dotController.dotAimState = false;
                    dotController.isGetMoto = false;
                    dotController.animationState = GameConstants.DOT_STATE_GET_MOTO;
                    activatePowerUpCannon = false;
                    GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();
                    GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().moveTowerOutScreen();

                    stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage9"));
                    stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage9"));
                    stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage9"));
                    stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage9"));
                    stage.setNewStageFloor(0, GameObject.Find("floor_stage9"));
                    stage.setNewStageFloor(1, GameObject.Find("floor1_stage9"));

                    GameObject.Find(GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker>().playMusic(GameConstants.MUSIC_BOSS2, true);
                }


                if (!stage.isEnemyPresentByType(4))
                {
                    activateEnemyType4 = true;
                    numEnemyGenerationType4 = Random.Range(1, 3);
                }
                // The tunnel is recycled as in level 17, but not while shooter mode is on.
                if (GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 650 && !isStageShooter)
                {
                    GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position = new Vector3(GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position.x,
                                                                                               GameObject.Find(GameConstants.OBJ_TUNNEL).transform.position.y,
                                                                                               GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 600);
                }

                // Waves count from the first type-3 spawn after 13 seconds. That wave makes the
                // count 1, and the next spawn, after it is cleared, makes it 2 and ends this
                // phase.
                if (iobstaclePassed > maxGamePhase && numWaveEnemy < maxCannonReplay)
                {
                    if (!isHIT && dotController.dotWithMoto)
                    {
                        // During the shooter phase only obstacle kind 0 is drawn, and once shooter
                        // mode is on, every obstacle is cleared each frame.
                        loadObstacleType = 0;
                        if (isStageShooter)
                        {
                            stage.destroyAllObstacles();
                        }


                        // Same 6-, 10- and 13-second timeline as level 16, but without the type-4
                        // refills.
                        if ((timeShooterMode > 6f && timeShooterMode < 7f))
                        {
                            CameraController.instance.height = 0;
                            CameraController.instance.xCord = -5000;
                            CameraController.instance.distance = 5000;
                            CameraController.instance.damping = 4;
                            CameraController.instance.target = GameObject.Find("riffleCalce").transform;
                            isStageShooter = true;
                        }

                        if (timeShooterMode > 10)
                        {
                            dotController.animationState = GameConstants.DOT_STATE_GET_MOTO_AIM;
                        }
                        if (timeShooterMode > 13)
                        {
                            if (timeShooterMode > 10)
                            {
                                dotController.animationState = GameConstants.DOT_STATE_GET_MOTO_AIM;
                            }
                            if (!dotController.isShootFirstPerson)
                            {
                                CameraController.instance.distance = 0;
                            }
                            CameraController.instance.height = 0;
                            CameraController.instance.xCord = 0;
                            CameraController.instance.damping = 4;

                            if (!stage.isEnemyPresentByType(3))
                            {
                                activateEnemyType3 = true;
                                numEnemyGenerationType3 = Random.Range(1, 5);
                                if (dotController.dotWithMoto)
                                {
                                    numWaveEnemy++;
                                }
                            }
                        }
                        else
                        {
                            timeShooterMode += Time.deltaTime;
                        }
                    }
                    else
                    {
                        // A hit or leaving the moto in the shooter phase restarts its clock and
                        // shows a section-2 tip, but keeps the pass count.
                        CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                        dotController.dotAimState = false;
                        timeShooterMode = 0;
                        generateTutorialTips(5, 2);
                    }
                }
                else
                {
                    // Runs once, when the shooter phase has ended while shooter mode is still on.
                    // It restores the rear camera and the cannon and sets obstacle kinds to 0 to
                    // 4. It also clears enemies, sends a new type-3 wave and starts the
                    // TunnelKBorg.
                    if (isStageShooter)
                    {
                        CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                        CameraController.instance.distance = -700;
                        dotController.dotAimState = false;
                        dotController.isGetMoto = false;
                        dotController.animationState = GameConstants.DOT_STATE_GET_MOTO;
                        activatePowerUpCannon = true;
                        isStageShooter = false;
                        GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();
                        GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = true;

                        loadObstacleType = 5;
                        stage.destroyAllEnemy();

                        activateEnemyType3 = true;
                        numEnemyGenerationType3 = Random.Range(1, 5);
                        GameObject.Find(GameConstants.OBJ_TUNNEL_KBORG).GetComponent<TunnelKBorg>().activateTunnel();
                    }


                    // Ending the level waits for the TunnelKBorg to report the player inside; the
                    // continue path has already done this setup itself.
                    if (GameObject.Find(GameConstants.OBJ_TUNNEL_KBORG).GetComponent<TunnelKBorg>().isInStage && !continueFromBoss)
                    {
                        numWaveEnemy = 0;
                        level = 18;
                        activateEnemyType1 = false;
                        activateEnemyType2 = false;
                        activateEnemyType3 = false;
                        activateEnemyType4 = false;
                        obstacleRangeMIN = 2.8f;
                        obstacleRangeMAX = 2.8f;
                        stage.setTutorialStep(-1);
                        activateTutorial = false;
                        timeTransitionLevel = 1;
                        iobstaclePassed = 0;
                        maxNumberObstacle = 15;
                        loadObstacleType = 5;
                        isStageShooter = false;

                        CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
                        CameraController.instance.distance = -700;
                        dotController.dotAimState = false;
                        dotController.isGetMoto = false;
                        dotController.animationState = GameConstants.DOT_STATE_GET_MOTO;
                        activatePowerUpCannon = false;
                        GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().incrementTower();
                        GameObject.Find(GameConstants.OBJ_TOWER_SFONDO).GetComponent<TowerBackground>().moveTowerOutScreen();

                        stage.setNewStageWallLeft(0, GameObject.Find("wallLeft_stage9"));
                        stage.setNewStageWallLeft(1, GameObject.Find("wallLeft1_stage9"));
                        stage.setNewStageWallRight(0, GameObject.Find("wallRight_stage9"));
                        stage.setNewStageWallRight(1, GameObject.Find("wallRight1_stage9"));
                        stage.setNewStageFloor(0, GameObject.Find("floor_stage9"));
                        stage.setNewStageFloor(1, GameObject.Find("floor1_stage9"));

                        GameObject.Find(GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker>().playMusic(GameConstants.MUSIC_BOSS2, true);
                        Destroy(GameObject.Find("[GAMEL8]"));
                    }
                }
                // The extra moto speed step applies in both phases, as in level 13.
                if (!isHIT)
                {
                    if (dotController.dotWithMoto)
                    {
                        speedRun -= 0.05f;
                    }
                }
                else
                {
                    // Hits reset progress only during the running phase; once past 10 passes, the
                    // count is kept.
                    if (iobstaclePassed <= maxGamePhase)
                    {
                        iobstaclePassed = 0;
                        generateTutorialTips(5, 2);
                    }
                }
            }

        }
    }

    private void level19()
    {
        if (level == 18)
        {
            // Final level: the transition shows "BOSS!" and keeps the cannon off. The boss is then
            // activated again on every frame, and level is never raised.
            if (!transitionLevel(level + 1, true, string.Empty))
            {
                GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
                iobstaclePassed = 0;
                generateTutorialMessage("grab powerup cannon!");
            }
            else
            {
                isBossLevel = true;
                GameObject.Find(GameConstants.OBJ_KBORG).GetComponent<KBorgController>().setActivateBoss();
            }
        }

    }

    /// <summary>
    /// All nineteen methods run every frame in this order. When one raises level, the next method
    /// matches it in the same frame and starts its transition at once, because timeTransitionLevel
    /// was just set to 1.
    /// </summary>
    private void levelControl()
    {
        level1();
        level2();
        level3();
        level4();
        level5();
        level6();
        level7();
        level8();
        level9();
        level10();
        level11();
        level12();
        level13();
        level14();
        level15();
        level16();
        level17();
        level18();
        level19();
    }

    /// <summary>
    /// Calls activateScenario on every object with the given tag, skipping null entries.
    /// </summary>
    private void activateScenarioTransition(string scenarioTAG)
    {
        GameObject[] scenario = GameObject.FindGameObjectsWithTag(scenarioTAG);
        foreach (GameObject item in scenario)
        {
            if (item != null)
            {
                item.GetComponent<Scenario>().activateScenario();
            }
        }
    }

    /// <summary>
    /// Runs the level intro and returns false while it lasts, true after. The clock starts at 1 and
    /// advances by Time.deltaTime until it reaches 5, so at 60 frames per second the intro lasts
    /// about 240 frames. Afterwards the clock stays at 5 or more, so later calls return true until
    /// a level sets it back to 1.
    /// </summary>
    private bool transitionLevel(int ilevel, bool isBoss, string message)
    {
        // The start cube is moved to y = -1000 on every call, whether or not a transition is
        // running.
        GameObject.Find(GameConstants.OBJ_CUBESTART).transform.position = new Vector3(0, -1000, 0);
        if (timeTransitionLevel > 0 && timeTransitionLevel < 5)
        {
            // Level 1's own intro (ilevel 1) plays no voice; later intros play the level-up voice
            // once.
            if (!voiceLevelUp && ilevel > 1)
            {
                generateVoiceEffect(GameConstants.VOICE_LEVELUP, 0.5f);
                voiceLevelUp = true;
            }
            CameraController.instance.activateCameraFollow = false;
            CameraController.instance.activateCameraAround = true;
            timeTransitionLevel += Time.deltaTime;
            // Obstacles and enemies are cleared on every intro frame, so the track stays empty
            // until play resumes.
            stage.destroyAllObstacles();
            stage.destroyAllEnemy();
            GameObject.Find(GameConstants.TXT_LEVEL).GetComponent<TLevel>().isFade = false;

            // Text choice: a non-empty message wins, otherwise "Level n", or "BOSS!" when isBoss
            // is true.
            if (message != string.Empty)
            {
                GameObject.Find(GameConstants.TXT_LEVEL).GetComponent<TLevel>().setMessage(message);
            }
            else
                if (!isBoss)
                {
                    GameObject.Find(GameConstants.TXT_LEVEL).GetComponent<TLevel>().setMessage("Level " + ilevel);
                }
                else
                {
                    GameObject.Find(GameConstants.TXT_LEVEL).GetComponent<TLevel>().setMessage("BOSS!");
                }
            // The energy bar is stopped during the intro and started again only after it ends.
            energyBar.setEnergyStatusStop();

            return false;
        }
        CameraController.instance.activateCameraFollow = true;
        CameraController.instance.activateCameraAround = false;
        GameObject.Find(GameConstants.TXT_LEVEL).GetComponent<TLevel>().isFade = true;
        voiceLevelUp = false;
        // After a hit the energy bar stays stopped, so the game-over flow is not disturbed.
        if (!isHIT)
        {
            energyBar.setEnergyStatusStart();
        }
        return true;
    }

    /// <summary>
    /// Public wrapper that clears the stage's obstacles and enemies together.
    /// </summary>
    public void destroyAllObstacles()
    {
        stage.destroyAllObstacles();
        stage.destroyAllEnemy();
    }

    /// <summary>
    /// Clones the sound engine object found by name, places the copy at the origin, marks it with
    /// ID 1 to tell it apart from the template, and plays the effect at the given volume.
    /// </summary>
    public void generateSoundEffect(int isound, float volume)
    {
        Vector3 pos;
        Quaternion rot;
        GameObject objSound = GameObject.Find(GameConstants.OBJ_SOUNDENGINE);
        pos.x = 0;
        pos.y = 0;
        pos.z = 0;
        rot = Quaternion.Euler(0, 0, 0);
        GameObject soundEffect = Instantiate(objSound, pos, rot);
        SoundEffectEngine obj = soundEffect.GetComponent<SoundEffectEngine>();
        obj.ID = 1;
        obj.soundVolume = volume;
        obj.playSound(isound);
    }

    /// <summary>
    /// Same cloning as generateSoundEffect, but plays the clip through playVoice.
    /// </summary>
    public void generateVoiceEffect(int isound, float volume)
    {
        Vector3 pos;
        Quaternion rot;
        GameObject objSound = GameObject.Find(GameConstants.OBJ_SOUNDENGINE);
        pos.x = 0;
        pos.y = 0;
        pos.z = 0;
        rot = Quaternion.Euler(0, 0, 0);
        GameObject soundEffect = Instantiate(objSound, pos, rot);
        SoundEffectEngine obj = soundEffect.GetComponent<SoundEffectEngine>();
        obj.ID = 1;
        obj.soundVolume = volume;
        obj.playVoice(isound);
    }

    /// <summary>
    /// Main loop. Update checks pause, resolves the stage, then picks one of three behaviours:
    /// ending slowdown, normal run, or game over. After the run or game-over branch it runs level
    /// control, music, movement and enemies.
    /// </summary>
    void Update()
    {
        if (isPauseGame)
        {
            return;
        }

        // Runs before the startGame check, so the stage is resolved even on the title screen.
        setStage();

        if (startGame)
        {
            if (isEndSection)
            {
                // The ending adds 0.02 per frame toward zero, so a speed of -4 stops after 200
                // frames. Once stopped, the field of view shrinks by 0.2 per frame until it is no
                // longer above cameraEndingView.
                speedRun += 0.02f;

                if (speedRun > 0)
                {
                    speedRun = 0;
                }

                stage.moveStage(speedRun);
                moveElements();

                if (speedRun == 0)
                {
                    if (CameraController.instance.fieldView > cameraEndingView)
                    {
                        CameraController.instance.fieldView -= 0.2f;
                    }
                }

                // Returning here skips level control, enemies, orbs and music for the whole
                // ending.
                return;
            }
            if (!isHIT)
            {
                // Running branch: clears the game-over voice latch and restores the music pitch.
                isGameOver = false;
                musicTracker.setPitch(true);
                if (GameObject.Find(GameConstants.OBJ_COUNTER_HELP) != null)
                {
                    GameObject.Find(GameConstants.OBJ_COUNTER_HELP).GetComponent<HelpCounterArrowController>().activateCounter();
                }
                // Acceleration is slow (0.001 per frame) until inRun is set, then faster (0.005).
                // With MAX_SPEED_RUN at -4, inRun is set once speed falls below -3.1.
                if (!inRun)
                {
                    speedRun -= 0.001f;
                }
                else
                {
                    speedRun -= 0.005f;
                }
                if (speedRun < GameConstants.MAX_SPEED_RUN + 0.9f)
                {
                    inRun = true;
                    CameraController.instance.damping = 2;
                }
                // Clamping makes speedRun exactly equal to MAX_SPEED_RUN, which the equality test
                // below depends on.
                if (speedRun < GameConstants.MAX_SPEED_RUN)
                {
                    speedRun = GameConstants.MAX_SPEED_RUN;
                }
                // Only at top speed do the level's obstacle bounds apply and energyStatus get
                // DECR_ENERGY. While accelerating, obstacleGenerationDefault is used for both
                // bounds.
                if (speedRun == GameConstants.MAX_SPEED_RUN)
                {
                    stage.generateOstacles(Random.Range(obstacleRangeMIN, obstacleRangeMAX), Random.Range(0, loadObstacleType));
                    energyBar.energyStatus(GameConstants.DECR_ENERGY);
                }
                else
                {
                    stage.generateOstacles(Random.Range(obstacleGenerationDefault, obstacleGenerationDefault), Random.Range(0, loadObstacleType));
                }

                GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().isFade = false;
                // Adds POINT_SINGLE to the total score on every running frame, so the score grows
                // with the frame count.
                GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_SINGLE);

                // Orbs are not generated during shooter mode.
                if (!isStageShooter)
                {
                    stage.generateOrb();
                }

                if (!dotController.isSpinnerActive && activatePowerUpSpinDisc)
                {
                    stage.generateWeaponSpinner();
                }

                if (!dotController.isSwordActive && activatePowerUpSword)
                {
                    stage.generateSwordPowerUp();
                }
                // The cannon power-up is offered only while the player rides the moto and the
                // level has enabled it.
                if (dotController.dotWithMoto && activatePowerUpCannon)
                {
                    stage.generateCannonMotoPowerUp();
                }

                // An empty energy bar is the path to isHIT shown in this method: the player falls
                // and the game-over text fades in.
                if (energyBar.isEnergyFinish())
                {
                    isHIT = true;
                    dotController.animationState = GameConstants.DOT_STATE_DOWN_LOW_ENERGY;
                    GameObject.Find(GameConstants.OBJ_TXTGAMEOVER).GetComponent<TGameOver>().isFade = false;
                }
            }
            else
            {
                // Game-over branch: runs every frame while isHIT is true. It resets the
                // multiplier, power-ups, shield energy and enemies.
                if (GameObject.Find(GameConstants.OBJ_COUNTER_HELP) != null)
                {
                    GameObject.Find(GameConstants.OBJ_COUNTER_HELP).GetComponent<HelpCounterArrowController>().resetCounter();
                }
                moltiplicator = 1;
                musicTracker.setPitch(false);
                dotController.isSpinnerActive = false;
                dotController.isShieldActive = false;
                dotController.isSwordActive = false;
                GameObject.Find(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).GetComponent<EnergyShield>().setDecrementEnergyShield();
                stage.destroyAllEnemy();
                // The fall animation is forced only if the player is not already in the
                // front-impact or low-energy fall state and the game-over text is not shown, so it
                // does not restart them.
                if (dotController.animationState != GameConstants.DOT_STATE_IMPACT_FRONT &&
                   !gameOverScript.isFade &&
                    dotController.animationState != GameConstants.DOT_STATE_DOWN_LOW_ENERGY)
                {
                    dotController.animationState = GameConstants.DOT_STATE_DOWN_LOW_ENERGY;
                }
                energyBar.energyStatus(GameConstants.DECR_ENERGY - 0.1f);
                // Plays the game-over voice once per hit; the running branch clears the latch.
                if (!isGameOver)
                {
                    generateVoiceEffect(GameConstants.VOICE_GAME_OVER, 0.5f);
                    isGameOver = true;
                }
                // The retry and title buttons appear and the energy bar stops once showGameOver is
                // true.
                if (showGameOver)
                {
                    retryScript.isFade = false;
                    goToTitle.isFade = false;
                    energyBar.setEnergyStatusStop();
                }
            }

            // Level logic runs after the run or game-over branch. So a hit set above already
            // affects this frame's level checks.
            levelControl();
            // playMusic is called every frame with false as its second argument. The boss flag and
            // section pick the track: level 1 or end music normally, boss 1 or boss 2 when
            // isBossLevel is set.
            if (!isBossLevel)
            {
                if (gameSection == 1)
                    musicTracker.playMusic(GameConstants.MUSIC_LEVEL1, false);
                if (gameSection == 2)
                    musicTracker.playMusic(GameConstants.MUSIC_END, false);

            }
            else
            {
                if (gameSection == 1)
                    musicTracker.playMusic(GameConstants.MUSIC_BOSS, false);
                if (gameSection == 2)
                    musicTracker.playMusic(GameConstants.MUSIC_BOSS2, false);
            }
            // The stage moves after level control, so any speed change made by a level takes
            // effect this frame.
            stage.moveStage(speedRun);
            moveElements();
            moveOrbs();
            controlEnemy();
        }
        else
        {
            // Before the game starts only the intro track is requested.
            musicTracker.playMusic(GameConstants.MUSIC_INTRO, false);
        }

    }

    /// <summary>
    /// Turns the one-shot spawn flags into enemy waves, then updates enemy-related tracking in
    /// moveEnemys. Because each flag is cleared after one spawn, a level that sets a flag while the
    /// stage is empty gets exactly one wave per request.
    /// </summary>
    public void controlEnemy()
    {
        if (activateEnemyType1)
        {
            stage.generateEnemy(1, numEnemyGeneration);
            activateEnemyType1 = false;
            // Type 1 and 2 waves enable the spinner power-up; above level 7 they also enable the
            // sword.
            activatePowerUpSpinDisc = true;
            if (level > 7)
            {
                activatePowerUpSword = true;
            }
        }
        if (activateEnemyType2)
        {
            stage.generateEnemy(2, numEnemyGenerationType2);
            activateEnemyType2 = false;
            activatePowerUpSpinDisc = true;
            if (level > 7)
            {
                activatePowerUpSword = true;
            }
        }
        if (activateEnemyType3)
        {
            stage.generateEnemy(3, numEnemyGenerationType3);
            activateEnemyType3 = false;
            // A type-3 wave also sets the camera distance to 900.
            CameraController.instance.distance = 900;
        }
        if (activateEnemyType4)
        {
            stage.generateEnemy(4, numEnemyGenerationType4);
            activateEnemyType4 = false;
        }

        moveEnemys();
    }

    /// <summary>
    /// Does nothing unless the game-over buttons are showing. It hides them, resets the camera to
    /// follow from the side, and starts the stand-up animation that matches how the player fell.
    /// </summary>
    public void retryRun()
    {
        if (showGameOver)
        {
            CameraController.instance.damping = 0.5f;
            CameraController.instance.xCord = 700;
            CameraController.instance.height = 200;
            showGameOver = false;
            gameOverScript.isFade = true;
            retryScript.isFade = true;
            goToTitle.isFade = true;
            CameraController.instance.activateCameraFollow = true;
            CameraController.instance.followBehind = false;

            // height and xCord are assigned twice in this method; the second values, 0 and 400,
            // with distance -700, are the ones left in place.
            CameraController.instance.distance = -700;
            CameraController.instance.height = 0;
            CameraController.instance.damping = 0.5f;
            CameraController.instance.xCord = 400;
            if (dotController.animationState == GameConstants.DOT_STATE_DOWN_LOW_ENERGY)
            {
                dotController.animationState = GameConstants.DOT_STATE_STANDUP_LOW_ENERGY;
            }
            else
            {
                dotController.animationState = GameConstants.DOT_STATE_STANDUP_FRONT;
            }

        }
    }

    /// <summary>
    /// Copies the run speed to orbs and the spinner, shield, sword and cannon power-ups. Orbs can
    /// also trigger the orb tutorial once.
    /// </summary>
    private void moveOrbs()
    {
        GameObject[] orb = GameObject.FindGameObjectsWithTag(GameConstants.ORB_TAG);

        foreach (GameObject item in orb)
        {
            if (item != null)
            {
                // The orb tutorial uses thresholds 50 and 40. Once shown, the flag skips the
                // distance check for all later orbs.
                if (!isShowTutorialOrb)
                {
                    float distance = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, item.transform.position);
                    isShowTutorialOrb = calculateTurorialMessage(GameConstants.TXT_TUTORIAL_ORB, isShowTutorialOrb, item.GetComponent<OrbController>().ID, distance, item, 50, 40);
                }
                OrbController o = item.GetComponent<OrbController>();
                o.speed = speedRun;
            }
        }

        GameObject[] discSpinner = GameObject.FindGameObjectsWithTag(GameConstants.TAG_SPINNER_DISC);

        foreach (GameObject item in discSpinner)
        {
            if (item != null)
            {
                DiscSpinnerPowerUP d = item.GetComponent<DiscSpinnerPowerUP>();
                d.speed = speedRun;
            }
        }

        GameObject[] shield = GameObject.FindGameObjectsWithTag(GameConstants.SHIELD_TAG);

        foreach (GameObject item in shield)
        {
            if (item != null)
            {
                ShieldPowerUpController s = item.GetComponent<ShieldPowerUpController>();
                s.speed = speedRun;
            }
        }

        GameObject[] sword = GameObject.FindGameObjectsWithTag(GameConstants.SABER_TAG);

        foreach (GameObject item in sword)
        {
            if (item != null)
            {
                swordPowerUp s = item.GetComponent<swordPowerUp>();
                s.speed = speedRun;
            }
        }

        GameObject[] cannon = GameObject.FindGameObjectsWithTag(GameConstants.CANNON_MOTO_POWERUP_TAG);

        foreach (GameObject item in cannon)
        {
            if (item != null)
            {
                CannonMotoPowerUp s = item.GetComponent<CannonMotoPowerUp>();
                // The cannon power-up gets speedRun + 0.5, so at -4 it moves at -3.5, slower than
                // the track.
                s.speed = speedRun + 0.5f;
            }
        }
    }

    /// <summary>
    /// Handles the drone tutorial, and while any RWbot is live, clears obstacles and can point the
    /// camera at the RWbot.
    /// </summary>
    private void moveEnemys()
    {
        if (!isShowTutorialDrone1)
        {
            GameObject[] sector = GameObject.FindGameObjectsWithTag(GameConstants.SECTOR_TAG);

            foreach (GameObject item in sector)
            {
                if (item != null)
                {
                    float distance = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, item.transform.position);

                    SectorController o = item.GetComponent<SectorController>();
                    // Only non-zero IDs count, so template objects with ID 0 never trigger the
                    // drone tutorial; its inner threshold is 30.
                    if (o.ID != 0)
                    {
                        isShowTutorialDrone1 = calculateTurorialMessage(GameConstants.TXT_TUTORIAL_SECTOR, isShowTutorialDrone1, o.ID, distance, item, 50, 30);
                    }
                }
            }
        }


        GameObject[] rwbot = GameObject.FindGameObjectsWithTag(GameConstants.RWBOT_TAG);

        bool isRwbotPresent = false;
        // isRwbotBehin starts true and becomes false as soon as any live RWbot has a z above the
        // player's.
        bool isRwbotBehin = true;
        foreach (GameObject item in rwbot)
        {
            if (item != null)
            {
                RWbot r = item.GetComponent<RWbot>();
                if (r.ID != 0)
                {
                    isRwbotPresent = true;
                    if (item.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z)
                    {
                        isRwbotBehin = false;
                    }

                    // In camera-follow mode the camera targets each live RWbot in turn, so the
                    // last one in the tag list is kept.
                    if (inCameraFollow)
                    {
                        CameraController.instance.distance = -0.5f;
                        CameraController.instance.xCord = 0;
                        CameraController.instance.height = 0.05f;
                        CameraController.instance.target = item.transform;
                    }
                }
            }
        }

        // Outside shooter mode a live RWbot keeps the track clear. If none is above the player's
        // z, obstacles are cleared for 5 accumulated seconds and then allowed again. If one is
        // above, they are cleared every frame and the timer restarts.
        if (isRwbotPresent && !isStageShooter)
        {
            if (isRwbotBehin)
            {
                CameraController.instance.distance = -700;
                if (timeRebuildObstacles < 5f)
                {
                    stage.destroyAllObstacles();
                    timeRebuildObstacles += Time.deltaTime;
                }
            }
            else
            {
                stage.destroyAllObstacles();
                timeRebuildObstacles = 0;
            }
        }
    }

    /// <summary>
    /// Copies the run speed to obstacles, moto stores, tunnels and barriers. It also scores each
    /// obstacle the first time its z passes the player's.
    /// </summary>
    private void moveElements()
    {
        GameObject[] obstacle = GameObject.FindGameObjectsWithTag(GameConstants.OBSTACLE_TAG);

        foreach (GameObject item in obstacle)
        {
            if (item != null)
            {
                ObstacleController o = item.GetComponent<ObstacleController>();
                o.speed = speedRun;
                // During the tutorial each obstacle is checked against the player's distance for
                // its one-time message.
                if (activateTutorial)
                {
                    controlTutorial(item);
                }

                // isPassed makes each obstacle count once. For example, three passes in a row
                // score 1, 2 and 3 times POINT_FOR_OBSTACLE.
                if (item.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z && !o.isPassed)
                {
                    iobstaclePassed++;
                    o.isPassed = true;
                    generationDotScore(GameConstants.POINT_FOR_OBSTACLE * moltiplicator);
                    GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_OBSTACLE * moltiplicator);
                    moltiplicator++;
                    generateSoundEffect(GameConstants.SOUND_OBSTACLE_PASSED, 0.5f);
                }
            }
        }

        GameObject[] motoStore = GameObject.FindGameObjectsWithTag(GameConstants.DOT_MOTOSTORE_TAG);

        foreach (GameObject item in motoStore)
        {
            if (item != null)
            {
                MotoStoreController m = item.GetComponent<MotoStoreController>();
                m.speed = speedRun;
            }
        }

        GameObject[] tunnel = GameObject.FindGameObjectsWithTag(GameConstants.TUNNEL_TAG);

        foreach (GameObject item in tunnel)
        {
            if (item != null)
            {
                Tunnel t = item.GetComponent<Tunnel>();
                t.speed = speedRun;
            }
        }

        // The TunnelKBorg is only found and moved in section 2, and only after it has been
        // activated.
        if (gameSection == 2)
        {
            if (GameObject.Find(GameConstants.OBJ_TUNNEL_KBORG).GetComponent<TunnelKBorg>().activateTunnelKBorg)
            {
                GameObject.Find(GameConstants.OBJ_TUNNEL_KBORG).GetComponent<TunnelKBorg>().speed = speedRun;
            }
        }

        GameObject[] falchionBarrier = GameObject.FindGameObjectsWithTag(GameConstants.TAG_BARRIER_FALCHION);

        foreach (GameObject item in falchionBarrier)
        {
            if (item != null)
            {
                BarrierFalchion bfl = item.GetComponent<BarrierFalchion>();
                // Barriers move at ten times the run speed, so -4 becomes -40.
                bfl.speed = speedRun * 10;
            }
        }
    }

    /// <summary>
    /// Shows a one-time tip for a nearby object and returns the updated shown flag, which callers
    /// store back. Inside distIn the game crawls at -0.1 with lowered pitch; inside distOut the tip
    /// closes and speed jumps back to MAX_SPEED_RUN. If the first check is already inside distOut,
    /// both blocks run and the tip is shown and hidden in the same call.
    /// </summary>
    private bool calculateTurorialMessage(string messageToShow, bool tutorialFlag, int obstacleID, float distance, GameObject obstacle, float distIn, float distOut)
    {
        // ID 0 marks template objects, which never trigger tips.
        if (distance < distIn && obstacleID != 0 && !tutorialFlag)
        {
            GameObject.Find("txtTutorial").GetComponent<TutorialObject>().positionTutorial(obstacle.transform.position.x + 5,
                                                                                              obstacle.transform.position.y - 1,
                                                                                              obstacle.transform.position.z);
            GameObject.Find("txtTutorial").GetComponent<TutorialObject>().isTutorial = true;
            GameObject.Find("txtTutorial").GetComponent<TutorialObject>().speed = speedRun;
            GameObject.Find("txtTutorial").GetComponent<TutorialObject>().setTutorialMessage(messageToShow);
            dotController.dotRunAnimSpeed = 1;
            // This sets speed every call while the object is in the outer band. Because the call
            // comes after the stage has moved, the slow speed is the one the next frame starts
            // from.
            speedRun = -0.1f;
            musicTracker.setMinPitchValue(0.5f);
            musicTracker.setPitch(false);
        }
        if (distance < distOut && obstacleID != 0 && !tutorialFlag)
        {
            tutorialFlag = true;
            GameObject.Find("txtTutorial").GetComponent<TutorialObject>().hideTutorial();
            GameObject.Find("txtTutorial").GetComponent<TutorialObject>().isTutorial = false;
            GameObject.Find("txtTutorial").GetComponent<TutorialObject>().speed = 0;
            dotController.dotRunAnimSpeed = GameConstants.DOT_MAX_RUN_SPEED;
            speedRun = GameConstants.MAX_SPEED_RUN;
            musicTracker.setMinPitchValue(0.1f);
            musicTracker.setPitch(true);
        }
        // Once true, the caller's flag stops all later checks for that tip.
        return tutorialFlag;
    }

    /// <summary>
    /// Maps obstacle kinds 0, 1 and 2 to the slide, jump and tackle tips; other kinds show nothing.
    /// </summary>
    private void controlTutorial(GameObject obstacle)
    {
        float distance = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, obstacle.transform.position);
        int type = obstacle.GetComponent<ObstacleController>().obstacleType;
        switch (type)
        {
            case 0:
                isShowTutorialSlide = calculateTurorialMessage(GameConstants.TXT_TUTORIAL_SLIDE_FINGER, isShowTutorialSlide, obstacle.GetComponent<ObstacleController>().ID, distance, obstacle, 50, 40);
                break;
            case 1:
                isShowTutorialJumpMiddle = calculateTurorialMessage(GameConstants.TXT_TUTORIAL_JUMP_MIDDLE, isShowTutorialJumpMiddle, obstacle.GetComponent<ObstacleController>().ID, distance, obstacle, 50, 40);
                break;
            case 2:
                isShowTutorialTackle = calculateTurorialMessage(GameConstants.TXT_TUTORIAL_SLIDE_DOWN, isShowTutorialTackle, obstacle.GetComponent<ObstacleController>().ID, distance, obstacle, 50, 40);
                break;
        }
    }

    /// <summary>
    /// Resolves the stage once. iStage 1 wraps stages[0]; iStage 2 assigns nothing, so stage stays
    /// null and the lookup repeats next frame.
    /// </summary>
    private void setStage()
    {
        if (stage == null)
        {
            switch (iStage)
            {
                case 1:
                    stage = stages[iStage - 1].GetComponent<Stage1>();
                    // When the tutorial is on, step 0 is set as soon as the stage is resolved.
                    if (activateTutorial)
                    {
                        stage.setTutorialStep(0);
                    }
                    break;
                case 2:
                    break;
            }
        }
    }

    /// <summary>
    /// Input handlers, called from elsewhere: each forwards a gesture to the player controller.
    /// </summary>
    public void fingerUP()
    {
        dotController.moveUP();

    }

    public void fingerDown()
    {
        dotController.moveDown();
    }

    public void fingerSlideLeft()
    {
        Debug.Log("movimento sinistro del dito");
        // When the camera distance is zero or positive, left and right are swapped, so a left
        // swipe calls moveRight.
        if (CameraController.instance.distance < 0)
        {
            dotController.moveLeft();
        }
        else
        {
            dotController.moveRight();
        }
    }

    public void fingerSlideRight()
    {
        Debug.Log("movimento destro del dito");
        if (CameraController.instance.distance < 0)
        {
            dotController.moveRight();
        }
        else
        {
            dotController.moveLeft();
        }
    }

    /// <summary>
    /// Forwards the aim gesture to the player's cannon.
    /// </summary>
    public void firsTPersonAIM()
    {
        dotController.aimCannonDOT();
    }


}
