/// <summary>
/// Holds the game's shared identifiers and tuning values as public static fields that other scripts
/// read by name. These include animation clip names with matching integer state codes, playback
/// speeds, tags, object names for lookup, sound, voice and music numbers, score points and signed
/// energy changes. Nothing here runs: every value is a plain field set once at load, and since none
/// is readonly or const, a script that assigns one changes it for every later reader. Strings only
/// work when they equal the clip, tag or object name they refer to, character for character and
/// case included.
/// </summary>
public static class GameConstants
{
    /// <summary>
    /// dotLoader uses this clip name both to index its Animation component and to Play it; if no
    /// clip has this name, the indexer returns null and setting its speed throws a
    /// NullReferenceException on every frame.
    /// </summary>
    public static string DOT_SLEEP = "sleep";

    public static string DOT_AWAKE = "awake";
    public static string DOT_AWAKE_LOOP = "awake_idle";
    public static string DOT_RUN = "run";

    public static string DOT_RUN_LOOP = "run_loop";

    public static string DOT_IMPACT_FRONT = "impact_front";

    public static string DOT_STANDUP_FRONT = "standup_front";

    public static string DOT_JUMP_MIDDLE = "jump_middle";

    public static string DOT_TAKLE = "takle";

    public static string DOT_LAUNCH_DISC_LEFT = "launch_disc_left";

    public static string DOT_LAUNCH_DISC_RIGHT = "launch_disc_right";

    public static string DOT_DOWN_LOW_ENERGY = "energy_end";

    public static string DOT_STANDUP_TO_LOW_ENERGY = "energy_standup";

    public static string DOT_RUN_LOOP_COVER = "run_loop_cover";

    public static string DOT_RUN_LOOP_SWORD = "run_loop_sword";

    public static string DOT_RUN_HIT_WITH_SWORD_1 = "run_sword_hit_1";

    public static string DOT_RUN_HIT_WITH_SWORD_2 = "run_sword_hit_2";

    public static string DOT_STOP_RUN = "run_stop";

    /// <summary>
    /// Of the three to-be-continue clips, only this one and the restart clip have their own state
    /// codes (18 and 19); the loop clip between them has none.
    /// </summary>
    public static string DOT_TO_BE_CONTINUE = "turnToBeContinue";

    public static string DOT_TO_BE_CONTINUE_LOOP = "turnToBeContineLoop";
    public static string DOT_TO_BE_CONTINUE_RESTART = "turnToBeContinueRestart";
    /// <summary>
    /// The three moto clips take the last three state codes in the run: get_Moto 20, get_Moto_aim
    /// 21 and moto_stop_toBeContinue 22.
    /// </summary>
    public static string DOT_GET_MOTO = "get_Moto";

    public static string DOT_MOTO_AIM = "get_Moto_aim";

    public static string DOT_MOTO_STOP_TO_BE_CONTINUE = "moto_stop_toBeContinue";



    /// <summary>
    /// dotLoader halves this before assigning it: 0.1 / 2 = 0.05, so the sleep clip plays at one
    /// twentieth of the normal rate, where an AnimationState speed of 1 is normal.
    /// </summary>
    public static float DOT_SLEEP_SPEED = 0.1f;

    public static float DOT_AWAKE_SPEED = 1f;

    public static float DOT_MAX_RUN_SPEED = 13f;

    public static float DOT_HIT_IMPACT_SPEED = 1.5f;

    public static float DOT_STANDUP_SPEED = 1;

    public static float DOT_JUMP_MIDDLE_SPEED = 5.5f;

    public static float DOT_TAKLE_SPEED = 6.5f;

    public static float DOT_LAUNCH_SPEED = 4.5f;

    public static float DOT_DOWN_LOW_ENERGY_SPEED = 3f;

    /// <summary>
    /// dotLoader's switch tests the literal 0 rather than this field, so this value must stay 0 for
    /// the sleeping hero to play its clip. Codes run from 0 to 22 without gaps, in the same order
    /// as the clip names above, except that the to-be-continue loop clip has no code.
    /// </summary>
    public static int DOT_STATE_SLEEP = 0;
    public static int DOT_STATE_AWAKE = 1;
    public static int DOT_STATE_AWAKE_LOOP = 2;

    public static int DOT_STATE_RUN = 3;

    public static int DOT_STATE_RUN_LOOP = 4;

    public static int DOT_STATE_IMPACT_FRONT = 5;

    public static int DOT_STATE_STANDUP_FRONT = 6;

    public static int DOT_STATE_JUMP_MIDDLE = 7;

    public static int DOT_STATE_TAKLE = 8;

    public static int DOT_STATE_LAUNCH_DISC_LEFT = 9;

    public static int DOT_STATE_LAUNCH_DISC_RIGHT = 10;

    public static int DOT_STATE_DOWN_LOW_ENERGY = 11;

    public static int DOT_STATE_STANDUP_LOW_ENERGY = 12;

    public static int DOT_STATE_RUN_LOOP_COVER = 13;

    public static int DOT_STATE_RUN_SWORD = 14;

    public static int DOT_STATE_HIT_SWORD_1 = 15;

    public static int DOT_STATE_HIT_SWORD_2 = 16;

    public static int DOT_STATE_STOP_RUN = 17;

    public static int DOT_STATE_TO_BE_CONTINUE = 18;

    public static int DOT_STATE_RESTART_TO_BE_CONTINUE = 19;

    public static int DOT_STATE_GET_MOTO = 20;

    public static int DOT_STATE_GET_MOTO_AIM = 21;

    public static int DOT_STATE_STOPMOTO_TOBECONTINUE = 22;


    /// <summary>
    /// This sits far above the last real code, 22, so it cannot collide with one; like every value
    /// except 0, it has no case in dotLoader's switch, so no clip is driven there.
    /// </summary>
    public static int DOT_STATE_NO_ANIMATION = 999;

    /// <summary>
    /// The scale is non-uniform: X is 70 while Y and Z are 100, so the object is narrower along X
    /// than a uniform scale of 100 would make it.
    /// </summary>
    public static float DOT_MOTO_SCALE_X = 70f;

    public static float DOT_MOTO_SCALE_Y = 100f;

    public static float DOT_MOTO_SCALE_Z = 100f;

    /// <summary>
    /// This is a tag, while OBJ_DOT_MOTO below is an object name; Unity matches tags and names
    /// separately, so changing one leaves lookups by the other unaffected.
    /// </summary>
    public static string DOT_MOTO_TAG = "DOT_MOTO";

    /// <summary>
    /// One value covers all three axes, so the cannon keeps its proportions.
    /// </summary>
    public static float DOT_CANNON_SCALE_X_Y_Z = 0.3f;

    public static string OBJ_DOTO_MOTO_CANNON_LEFT = "dotMoto_cannonL";
    public static string OBJ_DOTO_MOTO_CANNON_RIGHT = "dotMoto_cannonR";

    public static string OBJ_BULLET_CANNON_MOTO = "laserDotMoto";
    public static string BULLET_CANNON_TAG = "LASER_DOT_MOTO";

    public static string OBJ_DOT_MOTO = "dotMoto";

    public static string DOT_MOTO_WHEEL = "wheel";

    public static string DOT_MOTOSTORE_TAG = "MOTOSTORE";
    public static string OBJ_MOTOSTORE = "motoStore";

    public static string OBJ_DOT_MOTO_RIFFLE = "dotRiffle";
    public static string OBJ_DOT_MOTO_RIFFLE_FISTPERSON = "dotRiffleFirstPerson";

    public static string OBJ_DOT_MOTO_RIFFLEMODE = "dotMotoRiffleMode";

    public static string OBJ_EFFECT_GET_MOTO = "effectMotoGrab";


    public static float MOTO_ROTATION_X = 0.00001912809f;

    public static float MOTO_ROTATION_Y = 274.7802f;

    public static float MOTO_ROTATION_Z = 179.9999f;


    public static float FIRST_PERSON_CANNON_MOVE_INC = 0.8f;

    /**** DOT TAGS ****/
    public static string DOT_TAG = "DOT";
    /// <summary>
    /// Tag strings must also exist in the project's tag list; GameObject.FindWithTag throws a
    /// UnityException for a tag that is not defined there.
    /// </summary>
    public static string OBSTACLE_TAG = "OBSTACLE";
    public static string OBSTACLE1_TAG = "OBSTACLE1";
    public static string OBSTACLE2_TAG = "OBSTACLE2";
    public static string GAME_TAG = "GAME";
    /**** END DOT TAGS ****/

    public static int DOT_TEXTURE_EYE_OPEN = 0;

    /// <summary>
    /// This is an index into dotLoader's textures array; with the value at 2, the array needs at
    /// least three entries or Start throws IndexOutOfRangeException. The open-eye index is 0, and
    /// index 1 is not named here.
    /// </summary>
    public static int DOT_TEXTURE_EYE_CLOSE = 2;

    /// <summary>
    /// Face slots 0 to 2 are the three materials that dotLoader sets to the closed-eye texture in
    /// Start, so its materials array needs at least three entries; body slots 3 and 4 are not
    /// touched there.
    /// </summary>
    public static int DOT_MATERIAL_FACE_1 = 0;

    public static int DOT_MATERIAL_FACE_2 = 1;

    public static int DOT_MATERIAL_FACE_3 = 2;

    public static int DOT_MATERIAL_BODY_1 = 3;

    public static int DOT_MATERIAL_BODY_2 = 4;

    /// <summary>
    /// This float 255 and the byte 255 below are the same number kept in two types; 255 is also the
    /// largest value a byte can hold, so the byte version cannot be raised.
    /// </summary>
    public static float DOT_COLOR_STREAM_BASE = 255.0f;

    /// <summary>
    /// Left and right are mirror values, +25 and -25, so a left turn and a right turn of equal size
    /// cancel out.
    /// </summary>
    public static float DOT_ROTATION_LEFT = 25f;

    public static float DOT_ROTATION_RIGHT = -25f;

    public static byte BARRIER_COLOR_STREAM_BASE = 255;

    public static string OBJ_ORB = "orb";

    public static string ORB_TAG = "ORB";

    public static string ORB_EFFECT = "orbEffect";

    /// <summary>
    /// GameObject.Find matches these names exactly and only among active objects, so a UI element
    /// switched off with SetActive(false) cannot be found by its name until it is switched on
    /// again.
    /// </summary>
    public static string BTN_TAP_START_HERE = "btnStart";

    public static string TXT_TITLE = "txtTitle";

    public static string TXT_LEVEL = "txtLevel";

    public static string TXT_VERSION = "txtVersion";

    public static string IMG_ENERGY = "imgEnergy";

    public static string TXT_ENERGY_LABEL = "txtEnergyLabel";

    public static string BTN_SKIP_TUTORIAL = "btnSkipTutorial";

    public static string OBJ_PANEL_PREVIOUS_LEVELS = "panelLevels";

    public static string TXT_RECORD = "txtRecord";


    public static string BTN_VIDEOREWARD = "btnVideoReward";

    public static string IMG_BACKGROUND_DISCLAIMER = "imgOpacity";

    public static string IMG_LOGO = "imgLogo";

    public static string TXT_DISCLAIMER = "txtDisclaimer";

    public static string TXT_DISCLAIMER2 = "txtDisclaimer2";

    public static string TXT_LOADING = "txtLoading";


    public static string OBJ_TUTORIAL_PANEL = "panelTutorial";

    public static string OBJ_PAUSE_SCREEN = "imgPauseScreen";

    public static string OBJ_PANEL_ARCHIVIEMENT = "panelArchiviement";
    public static string OBJ_ARCHIVIEMENT_POPUP = "imgPopUpArchiviement";

    /// <summary>
    /// Energy changes are stored with their sign, costs negative and gains positive, so each one
    /// can be added straight to an energy value.
    /// </summary>
    public static float DECR_ENERGY = -0.0005f;

    public static float DECR_ENERGY_FROM_LASER_ENEMY = -0.05f;

    public static float DECR_ENERGY_FROM_BARRIER = -0.06f;

    public static float DECR_ENERGY_FROM_LASER_ENEMY_BEAM = -0.005f;
    /// <summary>
    /// One orb at +0.1 makes up for two laser hits at -0.05, but not for a laser hit plus a barrier
    /// hit: 0.1 - 0.05 - 0.06 = -0.01.
    /// </summary>
    public static float INCR_ENERGY_ORB = 0.1f;
    public static float DECR_ENERGY_LAUNCH_DISC = -0.0008f;

    public static string OBJ_FULL_SCORE = "txtFullScore";

    public static string OBJ_DOT_SCORE = "dotScore";
    public static string DOT_SCORE_TAG = "DOT_SCORE";

    /// <summary>
    /// Points are whole numbers. One type-1 enemy at 1000 is worth as much as 100 obstacles at 10
    /// each, and the QBORG and KBORG values, 250 and 350, are lower than every numbered enemy type.
    /// </summary>
    public static int POINT_FOR_OBSTACLE = 10;
    public static int POINT_FOR_ENEMY_TYPE1 = 1000;
    public static int POINT_FOR_ENEMY_TYPE2 = 1500;
    public static int POINT_FOR_ENEMY_TYPE3 = 1800;
    public static int POINT_FOR_ENEMY_QBORG = 250;
    public static int POINT_FOR_ENEMY_KBORG = 350;
    public static int POINT_SINGLE = 1;


    /// <summary>
    /// Sound numbers run from 0 to 16 without gaps, with 0 as SOUND_EMPTY, so a new sound takes 17
    /// to keep the run unbroken.
    /// </summary>
    public static int SOUND_EMPTY = 0;
    public static int SOUND_OBSTACLE_PASSED = 1;
    public static int SOUND_LASER_IMPACT = 2;
    public static int SOUND_ENEMY_EXPLODE_1 = 3;
    public static int SOUND_DISC_LAUNCH = 4;
    public static int SOUND_GET_ORB = 5;
    public static int SOUND_LASER_BEAM = 6;
    public static int SOUND_OBSTACLE_EXPL = 7;
    public static int SOUND_GET_SHIELD = 8;
    public static int SOUND_SWORD_SLICE = 9;
    public static int SOUND_STOMP = 10;
    public static int SOUND_CHARGE = 11;
    public static int SOUND_BOSS_EXP = 12;
    public static int SOUND_MOTO_MOTOR = 13;
    public static int SOUND_DOT_MOTO_CANNON = 14;
    public static int SOUND_RW_BOT_EXP = 15;
    public static int SOUND_ENEMY_HIT = 16;

    /// <summary>
    /// Voice numbers form a range separate from the sounds, 0 to 28 with 0 as VOICE_EMPTY, so the
    /// same number can name both a sound and a voice; 2 is SOUND_LASER_IMPACT and also
    /// VOICE_DRONE_ATTACK.
    /// </summary>
    public static int VOICE_EMPTY = 0;
    public static int VOICE_GAME_OVER = 1;
    public static int VOICE_DRONE_ATTACK = 2;
    public static int VOICE_SPINDISC_READY = 3;
    public static int VOICE_SPINDISC_LOST = 4;
    public static int VOICE_LEVELUP = 5;
    public static int VOICE_SHIELD = 6;
    public static int VOICE_SHIELD_LOST = 7;
    public static int VOICE_ABNORMAL_ACTIVITY_1 = 8;
    public static int VOICE_DOT_WAKEUP = 9;
    public static int VOICE_RUN = 10;
    public static int VOICE_SWORD = 11;
    public static int VOICE_SWORD_LOST = 12;
    public static int VOICE_WARNING_ACTIVATE_QBORG = 13;
    public static int VOICE_QBORG_DELETE_PROGRAM = 14;
    public static int VOICE_QBORG_HIT = 15;
    public static int VOICE_QBORG_MEGARAY = 16;
    public static int VOICE_QBORG_DESTROY = 17;
    public static int VOICE_ACTIVATE_PROTECTION_PROGRAM = 18;
    public static int VOICE_QBORG_ERROR = 19;
    public static int VOICE_KBORG_TARGET_LOCK = 20;
    public static int VOICE_KBORG_ERROR_SYSTEM_DOWN = 21;
    public static int VOICE_KBORG_ERROR_SYSTEM_OK = 22;
    public static int VOICE_KBORG_JUMP = 23;
    public static int VOICE_KBORG_ERROR = 24;
    public static int VOICE_KBORG_ACTIVATION_WALKING_MODE = 25;
    public static int VOICE_CANNON_ACTIVATE = 26;
    public static int VOICE_CANNON_LOST = 27;
    public static int VOICE_WARNING_RWBOT_ATTACK = 28;


    public static string OBJ_SOUNDENGINE = "SoundEngine";

    /// <summary>
    /// This is the hero's object name. EffectCreateMoto, EffectDotTap and effectBit all find the
    /// hero through it, so renaming the object leaves Find returning null and those scripts
    /// throwing NullReferenceException in Update.
    /// </summary>
    public static string OBJ_DOT = "dot";

    public static string OBJ_INTRO = "intro";

    public static string OBJ_BARRIER = "barrier";

    public static string OBJ_TXTGAMEOVER = "txtGameOver";

    public static string OBJ_BTNRETRY = "btnRetry";

    public static string OBJ_BTN_GO_TO_TITLE = "btnTitle";

    public static string OBJ_BTN_LOAD_PREVIOUS_LEVELS = "btnRestartPreviousLevel";

    public static string OBJ_ENGINE = "engine";

    public static string OBJ_EFFECT_PARTICLES = "sceneParticles";


    /**** OBSTACLES ****/
    public static string OBJ_OBSTACLE1 = "obstacle1";

    public static string OBJ_OBSTACLE2 = "obstacle2";

    public static string OBJ_OBSTACLE3 = "obstacle3";

    public static string OBJ_OBSTACLE4 = "obstacle4";

    public static string OBJ_OBSTACLE5 = "obstacle5";

    public static string OBJ_OBSTACLE6 = "obstacle6";

    public static string OBJ_OBSTACLE7 = "obstacle7";

    public static string OBJ_OBSTACLE8 = "obstacle8";

    /**** SHIELD ****/

    public static string SHIELD_TAG = "SHIELD";

    public static string OBJ_SHIELD_POWER_UP = "shieldPowerUp";



    public static string OBJ_SHIELD_ENERGY_COUNTER = "imgEnergyShield";

    public static string OBJ_SHIELD = "imgShield";

    public static string OBJ_OBSTACLE_EXPLOSION = "obstacleExplosion";

    /****** END SHIELD *****/


    /**** SWORD ON ****/

    public static string OBJ_SWORD = "swordSaber";

    public static string OBJ_SABER_POWER_UP = "swordSaberPowerUp";

    public static string SABER_TAG = "SABERSWORD";

    public static float OBJ_SWORD_SCALE = 10f;


    public static string OBJ_ENERGY_SWORD = "imgEnergySword";


    /* END SWORD ON */


    /*** MAIN LIGHT ***/

    public static string OBJ_MAIN_LIGHT = "main_light";


    /** END LIGHT  **/


    /**** DISC ****/

    public static string DISC_ANIMATION_ROTATION_LOOP = "discRotation";

    public static float DISC_ANIMATION_SPEED = 9f;


    public static string OBJ_DISC_LEFT = "discL";

    public static string OBJ_MARKER_LEFT = "markerL";

    public static string OBJ_DISC_RIGHT = "discR";


    /// <summary>
    /// The two discs have their own names but share this one tag, while the left and right markers
    /// each get a separate tag.
    /// </summary>
    public static string DISC_TAG = "DISC";

    public static string MARKER_LEFT_TAG = "MARKER_LEFT";

    public static string MARKER_RIGHT_TAG = "MARKER_RIGHT";


    public static float DISC_SCALE = 21f;

    public static string OBJ_SPINNER_POWER_UP = "powerupDisc";

    public static string TAG_SPINNER_DISC = "SPINNER_DISC";

    public static string OBJ_IMG_SHIELD_COUNTER = "imgEnergyDisc";


    /** END DISC **/



    /** CANNON MOTO CANNON */

    public static string OBJ_CANNON_MOTO_POWER_UP = "powerUpdotMotoCannon";

    public static string CANNON_MOTO_POWERUP_TAG = "CANNON_POWERUP";

    public static string OBJ_CANNON_ENERGY = "imgEnergyRWBike";
    /** END CANNON MOTO CANNON */




    /**** HEXAGON OBSTACLE ****/
    public static string OBJ_SECTOR = "sector";
    public static string OBJ_LASER_DRONE = "laserDrone";

    public static string SECTOR_TAG = "SECTOR";
    public static string OBJ_EXPLOSION_LASER_DRONE = "floorExplosion";

    public static string OBJ_LASER_DRONE_TAG = "LASER_DRONE";

    public static string OBJ_EXPLOSION_TYPE1 = "explosion1";

    public static string OBJ_MARKER_BYTEN_ENEMY = "markerEnemy";

    /**** END HEXAGON OBSTACLE ****/


    /**** BYTEN OBSTACLE ****/

    public static string OBJ_BYTEN = "byter";
    public static string BYTEN_MOVE_LOOP = "byterMove";

    public static float BYTEN_MOVE_LOOP_SPEED = 3f;

    public static string BYTER_TAG = "BYTER";

    public static string OBJ_LASER_BYTER = "laserByter";

    public static string SECTOR_MOVE_LOOP = "sectorMove";

    public static float SECTOR_MOVE_LOOP_SPEED = 4f;

    /**** END BYTEN OBSTACLE ****/


    /**** FALCHION OBSTACLE ****/

    public static string OBJ_FALCHION = "falchion";
    public static string FALCHION_TAG = "FALCHION";
    public static string OBJ_FALCHION_LASER = "laserFalchion";

    public static string OBJ_BARRIER_FALCHION = "barrierWallFalchion";
    public static string TAG_BARRIER_FALCHION = "BARRIER_FALCHION";

    public static string OBJ_EXPLOSION_BARRIER_FALCHION = "barrierFalchionExplosion";

    /**** END of FALCHION OBSTACLE ****/


    /****  RWBOT OBJECTS  ****/

    public static string OBJ_RWBOT = "rwbot";
    public static string RWBOT_TAG = "RWBOT";

    public static string RWBOT_FIRST_PERSON = "RWBOT_FIRSTPERSON";

    public static string RWBOT_WHEEL_LOOP = "rwBOTWheel";

    public static string OBJ_LASER_RWBIKE = "laserRWBike";
    public static string LASER_RWBIKE_TAG = "LASER_RWBOT";

    /**** END OF RWBOT OBJECTS  ****/


    /* **** STAGE **** */

    public static string WALL_LEFT_TAG = "WALL_LEFT";

    public static string WALL_RIGHT_TAG = "WALL_RIGHT";

    public static string FLOOR_TAG = "FLOOR";

    public static string OBJ_STAGE_TOP = "top";

    /// <summary>
    /// Obstacle kinds run from 0 to 2; DODGE is declared last but holds 0, which is also the
    /// default value of an unset int field.
    /// </summary>
    public static int OBSTACLE_TYPE_MIDDLE_JUMP = 1;
    public static int OBSTACLE_TYPE_TACKLE = 2;
    public static int OBSTACLE_TYPE_DODGE = 0;


    /** END STAGE **/

    /*** TUTORIAL TEXT ***/

    public static string TXT_TUTORIAL_SLIDE_FINGER = "Slide finger Left or Right for dodge";

    public static string TXT_TUTORIAL_JUMP_MIDDLE = "Tap obstacle to jump";

    public static string TXT_TUTORIAL_SLIDE_DOWN = "Slide finger Down or Sidelong for dodge";

    public static string TXT_TUTORIAL_ORB = "Grab this energy cube for restore DOT energy";

    public static string TXT_TUTORIAL_SECTOR = "Clic on enemy to fire energy disc";
    /***********************************************/

    /** MUSIC **/

    public static string OBJ_MUSIC_TRACK = "tracker";

    /// <summary>
    /// Track numbers run from 0 to 4 without gaps; MUSIC_BOSS2 holds 4 and MUSIC_END holds 3.
    /// </summary>
    public static int MUSIC_INTRO = 0;

    public static int MUSIC_LEVEL1 = 1;

    public static int MUSIC_BOSS = 2;

    public static int MUSIC_END = 3;

    public static int MUSIC_BOSS2 = 4;

    /** END MUSIC **/


    public static float COORDINATE_OUT_SCREEN = 10000;

    /// <summary>
    /// This is negative, while DOT_MAX_RUN_SPEED is a positive 13; they are separate fields, and
    /// changing one leaves the other alone.
    /// </summary>
    public static float MAX_SPEED_RUN = -1.2f;
    public static string OBJ_CUBESTART = "cubeStart";

    public static string OBJ_BOSS_PYRAMID = "bossPyramid";
    public static string OBJ_PYRAMID_LEFT = "borderPyramydL";
    public static string OBJ_PYRAMID_RIGHT = "borderPyramydR";
    public static string OBJ_PYRAMID_TOP = "borderPyramydT";
    /// <summary>
    /// The square brackets are part of the object's name, so a Find call has to include them; the
    /// same holds for [helpMove] and [googleAds].
    /// </summary>
    public static string OBJ_SECTIONS = "[sections]";


    // QBORG

    public static string OBJ_QBORG = "q_borg";

    public static string TAG_QBORG = "QBORG";

    public static string QBORG_IDLE = "qborg_idle";

    public static string QBORG_STOMP = "qborg_stomp";
    public static string QBORG_STOMP1 = "qborg_stomp1";
    public static string QBORG_STOMP2 = "qborg_stomp2";
    public static string QBORG_STOMP3 = "qborg_stomp3";

    public static string QBORG_STARTCHARGE = "qborg_startCharge";
    public static string QBORG_CHARGE = "qborg_Charge";

    public static string QBORG_STARTMEGARAY = "qborg_startMegaray";
    public static string QBORG_MEGARAY = "qborg_megaray";

    public static string QBORG_TOUNT = "qborg_tount";
    public static string QBORG_HIT = "qborg_hit";

    /// <summary>
    /// QBORG state codes skip 2: they go 0, 1, then 3 to 8. Four stomp clip names exist above, but
    /// there is only one stomp code, 1.
    /// </summary>
    public static int QBORG_STATE_IDLE = 0;


    public static int QBORG_STATE_STOMP = 1;

    public static int QBORG_STATE_STARTCHARGE = 3;

    public static int QBORG_STATE_CHARGE = 4;

    public static int QBORG_STATE_STARTMEGARAY = 5;

    public static int QBORG_STATE_MEGARAY = 6;

    public static int QBORG_STATE_TOUNT = 7;

    public static int QBORG_STATE_HIT = 8;

    // QBORG ATTACK WALL


    public static string OBJ_QBORG_WALL_ATTACK = "qborgWallVertical";

    public static string QBORG_WALL_ATTACK_START = "startAttack";

    public static string QBORG_WALL_ATTACK_LOOP = "loopAttack";

    public static float QBORG_WALL_ATTACK_SPEED = 8;




    /// <summary>
    /// These face codes are separate from the QBORG state codes, so TOUNT is 1 here but 7 as a
    /// state.
    /// </summary>
    public static int QBORG_TEXT_FACE_NORMAL = 0;

    public static int QBORG_TEXT_FACE_TOUNT = 1;

    public static int QBORG_TEXT_FACE_RAGE = 2;

    public static string QBORG_WALL_TAG = "QBORG_WALL";

    /// <summary>
    /// The QBORG speeds range from 0.5 for idle to 6.0 for the charge; at 6.0 a clip plays twelve
    /// times as fast as at 0.5.
    /// </summary>
    public static float QBORD_IDLE_SPEED = 0.5f;

    public static float QBORG_STOMPER_SPEED = 2.0f;

    public static float QBORG_HIT_SPEED = 4.0f;

    public static float QBORG_CHARGE_SPEED = 6.0f;
    // end QBORG


    /*** BUTTONS ***/

    public static string OBJ_BTN_START_FROM_BOSS = "btnStartBoss";

    public static string OBJ_BTN_START_FROM_LEVEL7 = "btnStartLevl7";

    public static string OBJ_BTN_START_SECTION_2 = "btnStartSection2";

    /*** end buttons ***/

    /*** MEGARAY FLASH **/
    public static string OBJ_IMG_FLASH = "imgMegaFlash";

    public static string OBJ_IMG_ENDING = "imgEnding";


    /** END ***/


    /********* KBORG *********/

    public static string OBJ_TUNNEL = "tunnel";

    public static string TUNNEL_TAG = "TUNNEL";

    public static string OBJ_TUNNEL_KBORG = "tunnelKborg";

    public static string TUNNEL_KBORG_TAG = "TUNNEL_KBORG";

    public static string OBJ_KBORG = "k_borg";

    public static string OBJ_KBORG_LANDING1 = "kborgLanding1";

    public static string OBJ_KBORG_LANDING2 = "kborgLanding2";

    /// <summary>
    /// K_BORG clip names are listed in the same order as the K_BORG state codes below, so the nth
    /// name pairs with state n, from normalRun at 0 to destroyTotal at 17.
    /// </summary>
    public static string K_BORG_IDLE_NORMAL_RUN = "normalRun";

    public static string K_BORG_TURN1 = "turn1";

    public static string K_BORG_IDLE_NORMAL_RUN_BACK = "normalRunBack";

    public static string K_BORG_HIT1_WHEEL = "hit1_wheel";

    public static string K_BORG_TURN2 = "turn2";

    public static string K_BORG_IDLE_BEFORE_TRANSFORMATION = "idle_beforeTransform";

    public static string K_BORG_TRANSFORMATION = "transformation";

    public static string K_BORG_RUN2 = "run2";

    public static string K_BORG_JUMP = "jump";

    public static string K_BORG_TRANSFORMATION_RUN3 = "transformationLateral";

    public static string K_BORG_RUN3 = "run3";

    public static string K_BORG_HIT_RUN3 = "hit_run3";

    public static string K_BORG_TRANSFORM_TO_RUN2 = "transformToRun2";

    public static string K_BORG_TURN_TO_RUN4 = "turnRun3";

    public static string K_BORG_RUN4 = "runBack4";

    public static string K_BORG_RUN4_DESTROY_LEG_DX = "destroyLegDx";

    public static string K_BORG_RUN4_DESTROY_LEG_SX = "destroyLegSx";

    public static string K_BORG_DESTROY = "destroyTotal";

    public static float K_BORG_IDLE_NORMAL_RUN_SPEED = 2.0f;

    public static float K_BORG_JUMP_ANIMATION_SPEED = 0.6f;

    public static float K_BORG_TRANSFORMATION_LATERAL_SPEED = 1f;

    /// <summary>
    /// There are eighteen codes for eighteen names, so a new clip goes at 18 to keep the pairs
    /// aligned.
    /// </summary>
    public static int K_BORG_IDLE_STATE = 0;

    public static int K_BORG_STATE_TURN = 1;

    public static int K_BORG_IDLE_STATE_BACK = 2;

    public static int K_BORG_STATE_HIT_WHEEL = 3;

    public static int K_BORG_STATE_TURN2 = 4;

    public static int K_BORG_STATE_IDLE_BEFORE_TRANSFORM = 5;

    public static int K_BORG_STATE_TRANSFORM = 6;

    public static int K_BORG_STATE_RUN_2 = 7;

    public static int K_BORG_STATE_JUMP = 8;

    public static int K_BORG_STATE_TRANSFORMATION_RUN3 = 9;

    public static int K_BORG_STATE_RUN_3 = 10;

    public static int K_BORG_STATE_HIT_RUN_3 = 11;

    public static int K_BORG_STATE_TRANSFORM_TO_RUN2 = 12;

    public static int K_BORG_STATE_TURNRUN4 = 13;

    public static int K_BORG_STATE_RUN4 = 14;

    public static int K_BORG_STATE_DESTROY_LEG_DX = 15;

    public static int K_BORG_STATE_DESTROY_LEG_SX = 16;

    public static int K_BORG_STATE_DESTROY_TOTAL = 17;


    ///// HELP MOVE ARROW

    public static string OBJ_HELP_MOVE_ARROW = "[helpMove]";

    public static string OBJ_PANEL_HELP_LEFT = "PlaneLeft";

    public static string OBJ_PANEL_HELP_RIGHT = "PlaneRight";

    public static string OBJ_PANEL_HELP_CENTER = "PlaneCenter";

    public static string OBJ_COUNTER_HELP = "imgTimeHelpArrow";


    /**** OBJECT MESHES ****/

    public static string OBJ_KBORG_LASER = "laserKborg";

    public static string OBJ_CANNON_KBORG_DX = "cannonDx";

    public static string OBJ_CANNON_KBORG_SX = "cannonSx";

    public static string OBJ_CANNON_MOUNTH = "cannonMount";

    /**** END OBJECT MESHES ****/



    public static float DECR_ENERGY_FROM_KBORG = -0.005f;
    /***** END KBORG *****/




    /** SCENARIO  **/

    public static string MARKER_SCENARIO_TAG = "MARKER_SCENARIO";

    public static string SCENARIO_L6 = "SCENARIO_L6";

    public static string SCENARIO_L5 = "SCENARIO_L5";

    public static string OBJ_TOWER_SFONDO = "sfondoTower";

    public static string OBJ_RCITY = "Rcity";
    /** END SCENARIO **/




    public static string OBJ_GOOGLE_REWARD_ADS = "[googleAds]";
    public static string TAG_ADS_REWARDS = "ADS_REWARD";
}
