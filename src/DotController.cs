/*
 * Drives the player character every frame through an integer animation state, turning each state
 * into clip playback plus side effects on the camera, the moto and the weapons. Other code calls
 * the public move methods to start lane changes, tackles or cannon aiming. Update then runs the
 * state machine, the body colour pulse, the lane slide, disc and sword visibility, and, while the
 * engine is running, the camera lane offset. Most states call Play once behind a bool guard, then
 * poll IsPlaying on later frames and move on once the clip has stopped. Scene objects are looked
 * up with GameObject.Find by GameConstants names, and the EngineController is looked up in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DotController : MonoBehaviour {
	/// <summary>
	/// Current state of the machine in manageAnimation. Other classes set it too, so its value can
	/// change between frames from outside this class.
	/// </summary>
	public int animationState;
	public Material[] materials;
	public Texture[] textures;
	private Animation dotAnim;
	/// <summary>
	/// Set in Start but not read anywhere in this class.
	/// </summary>
	private float colorStream;
	/// <summary>
	/// Scales Time.deltaTime into the Lerp factor in changeStreamColor, so at 60 fps each frame
	/// moves the colour about 0.0083 of the way to its target.
	/// </summary>
	private float changingSpeedColor = 0.5f;
	/// <summary>
	/// Seconds since the body colour target last flipped. It is compared against 5 and then reset.
	/// </summary>
	private float timeChangeColor;
	/// <summary>
	/// Picks which of the two body colour targets changeStreamColor lerps toward.
	/// </summary>
	private bool pingPong;
	public bool isOpenEye;
	public bool isMovementLeft;
	public bool isMovementRight;
	/// <summary>
	/// Shared speed for the run, cover, sword and disc clips. It ramps up by 0.05 per frame, ramps
	/// down by 0.1 per frame in stopRunDot, and drops to zero on a knockout.
	/// </summary>
	public float dotRunAnimSpeed;
	/// <summary>
	/// Lane index, limited to -1, 0 or 1 by moveLeft and moveRight. It starts at 0 because the
	/// field defaults to zero.
	/// </summary>
	private int dotSpacePosition;
	/// <summary>
	/// Z tilt during a lane slide. The setStartRotation methods set it, and dotMove steps it one
	/// degree per frame back to 0.
	/// </summary>
	private float dotAngleZ;
	/// <summary>
	/// True from the first frame of a hit or low-energy fall until a stand-up starts. While it is
	/// set, cameraDot leaves the camera alone.
	/// </summary>
	private bool dotKO;
	private bool isdotJumpMiddle;
	private bool isdotTakle;
	private bool isdotLaunchDiscLeft;
	private bool isdotLaunchDiscRight;
	private EngineController engineScript;
	public bool isSpinnerActive;
	public bool isShieldActive;
	public bool isSwordActive;
	/// <summary>
	/// One-shot guard shared by the two end-of-section sequences, so the first clip of each plays
	/// only once. Nothing in this class clears it.
	/// </summary>
	private bool isEndSectionAnim;
	/// <summary>
	/// Set when the moto grab clip starts and cleared on a hit or fall, so the next moto state
	/// plays the grab again.
	/// </summary>
	public bool isGetMoto;
	/// <summary>
	/// Moto scale grown each frame by dotMoto and zeroed when the moto is destroyed by a hit.
	/// </summary>
	private float scaleMoto_X;
	private float scaleMoto_Y_Z;
	public bool dotWithMoto;
	public bool dotAimState;
	private float motoYrotation;
	private float motoXrotation;
	private float motoZrotation;
	private bool isPrepareMoto;
	public bool isShootFirstPerson;
	/// <summary>
	/// Seconds the grab effect has been shown, accumulated from deltaTime and reset to 0 each time
	/// the grab clip starts.
	/// </summary>
	private float timeEffectGrabMoto;
	public bool isEndSection;
	void Start () {
		// The state starts asleep with closed-eye textures on all three face materials. dotAwake
		// and dotRestartSection later swap in open eyes.
		animationState = GameConstants.DOT_STATE_SLEEP;
		dotAnim = GetComponent<Animation>();
		materials[GameConstants.DOT_MATERIAL_FACE_1].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_CLOSE];
		materials[GameConstants.DOT_MATERIAL_FACE_2].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_CLOSE];
		materials[GameConstants.DOT_MATERIAL_FACE_3].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_CLOSE];
		colorStream = GameConstants.DOT_COLOR_STREAM_BASE;
		isOpenEye = false;
		dotRunAnimSpeed = 0.5f;
		// Found once by name and kept, because cameraDot, the hit handlers and the move methods
		// read engine flags on every call.
		engineScript = GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
		isSpinnerActive = false;
		isShieldActive = false;
		isSwordActive = false;
		// Hides the sword trail up front. dotSword turns the trail on only when it first scales
		// the sword up.
		GameObject.Find(GameConstants.OBJ_SWORD).GetComponent<TrailRenderer>().enabled = false;
	}
	void Update () {
		// State handling runs first so that moto teardown and state changes made this frame affect
		// everything called after it.
		manageAnimation();
		changeStreamColor();
		dotMove();
		dotSpinnerDisc();
		dotSword();
		// The camera lane offset is driven only while the engine reports a run in progress.
		if(engineScript.inRun)
		{
			cameraDot();
		}
	}
	void cameraDot()
	{
		// Each early return hands control of the camera to other code: time view, knockout camera
		// settings, or the shooter stage, where aimCannonDOT rotates the camera.
		if (CameraController.instance.activateTimeView)
		{
			return;
		}
		if (dotKO)
		{
			return;
		}
		if(engineScript.isStageShooter)
		{
			return;
		}
		// Maps the lane to a camera x offset. For example, lane 1 gives 250, and any other value
		// leaves the offset unchanged.
		switch(dotSpacePosition)
		{
		case -1:
			CameraController.instance.xCord = -150;
			break;
		case 0:
			CameraController.instance.xCord = 0;
			break;
		case 1:
			CameraController.instance.xCord = 250;
			break;
		}
	}
	/// <summary>
	/// Handles moto bookkeeping, then dispatches on animationState. The switch uses literal numbers
	/// while the handlers compare against GameConstants names, so a handler only acts if its
	/// constant matches the case number it is called from.
	/// </summary>
	void manageAnimation()
	{
		// Riding and not hit: keeps forcing the moto state every frame unless an end state is
		// active. Outside the shooter stage this overrides any state set from outside this class.
		if(dotWithMoto && !engineScript.isHIT)
		{
			if((!engineScript.isStageShooter ))
			{
				if(animationState != GameConstants.DOT_STATE_STOPMOTO_TOBECONTINUE && animationState != GameConstants.DOT_STATE_NO_ANIMATION)
				animationState = GameConstants.DOT_STATE_GET_MOTO;
			}
			GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().isCrash = false;
			// The first-person rifle is shrunk to zero on every riding frame. dotMotoAim grows it
			// back.
			GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE).transform.localScale = new Vector3(0,0,0);
		}
		else if(dotWithMoto)
		{
			scaleMoto_X = 0;
			scaleMoto_Y_Z = 0;
			GameObject.Find(GameConstants.OBJ_DOT_MOTO).transform.localScale = new Vector3(scaleMoto_X,scaleMoto_Y_Z,scaleMoto_Y_Z);
			GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().isCrash = true;
			GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().generateExplosion();
			GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLEMODE).transform.localScale = new Vector3(0,0,0);
			GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.localScale = new Vector3(0,0,0);
			GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).GetComponent<RiffleFirstPersonCannon>().inShoot = false;
			GameObject.Find(GameConstants.OBJ_MOTOSTORE).GetComponent<MotoStoreController>().resetMotoStorePosition();
			dotWithMoto = false;
			GameConstants.MAX_SPEED_RUN = -1.2f;
			dotAimState = false;
		}
		switch (animationState)
		{
		case 0:
			dotSleep();
			break;
		case 1:
			dotAwake();
			break;
		case 2:
			dotAwake();
			break;
		case 3:
			dotRun();
			break;
		case 4:
			// When the sword is active, the state is redirected and dotRunsword takes over on the
			// next frame, so nothing plays in this frame.
			if(isSwordActive)
			{
				animationState = GameConstants.DOT_STATE_RUN_SWORD;
			}
			else
			{
				dotRun();
			}
			break;
		case 5:
			dotHIT();
			break;
		case 6:
			dotStandUP();
			break;
		case 7:
			dotJumpMiddle();
			break;
		case 8:
			dotTakle();
			break;
		case 9:
			dotLaunchLeftDisc();
			break;
		case 10:
			dotLaunchRightDisc();
			break;
		case 11:
			dotDownLowEnergy();
			break;
		case 12:
			dotStandUPToDownLowEnergy();
			break;
		case 13:
			dotRunCover();
			break;
		case 14:
			dotRunsword();
			break;
		case 15:
			dotSwordHit1();
			break;
		case 16:
			dotSwordHit2();
			break;
		case 17:
			stopRunDot();
			break;
		case 18:
			dotToBeContinue();
			break;
		case 19:
			dotRestartSection();
			break;
		case 20:
			dotMoto();
			break;
		case 21:
			dotMotoAim();
			break;
		case 22:
			dotEndMotoRunTobeContinue();
			break;
		// 999 is reached from outside this class. activateEnding acts only if
		// DOT_STATE_NO_ANIMATION equals this number.
		case 999:
			activateEnding();
			break;
		}
	}
	/// <summary>
	/// Plays the moto stop clip once at double speed, then parks the state at NO_ANIMATION so that
	/// later end logic can wait for the clip to finish.
	/// </summary>
	void dotEndMotoRunTobeContinue()
	{
		if(animationState == GameConstants.DOT_STATE_STOPMOTO_TOBECONTINUE && !dotAnim.IsPlaying(GameConstants.DOT_MOTO_STOP_TO_BE_CONTINUE) && !isEndSectionAnim)
		{
			dotAnim[GameConstants.DOT_MOTO_STOP_TO_BE_CONTINUE].speed = 2.0f;
			dotAnim.Play(GameConstants.DOT_MOTO_STOP_TO_BE_CONTINUE);
			animationState = GameConstants.DOT_STATE_NO_ANIMATION;
			isEndSectionAnim = true;
		}
	}
	/// <summary>
	/// Uses the sword's localScale.x as its shown or hidden flag, so each toggle of isSwordActive
	/// scales the sword and switches its trail exactly once instead of every frame.
	/// </summary>
	void dotSword()
	{
		if(!isSwordActive)
		{
			if(GameObject.Find(GameConstants.OBJ_SWORD).transform.localScale.x > 0)
			{
				GameObject.Find(GameConstants.OBJ_SWORD).transform.localScale = new Vector3(0,0,0);
				GameObject.Find(GameConstants.OBJ_SWORD).GetComponent<TrailRenderer>().enabled = false;
				// Hiding the sword also stops the sword energy counter. Showing it does not start
				// the counter here.
				GameObject.Find(GameConstants.OBJ_ENERGY_SWORD).GetComponent<EnergySword>().startenergysword = false;

			}
		}
		else
		{
			if(GameObject.Find(GameConstants.OBJ_SWORD).transform.localScale.x == 0)
			{
				GameObject.Find(GameConstants.OBJ_SWORD).transform.localScale = new Vector3(GameConstants.OBJ_SWORD_SCALE,GameConstants.OBJ_SWORD_SCALE,GameConstants.OBJ_SWORD_SCALE);
				GameObject.Find(GameConstants.OBJ_SWORD).GetComponent<TrailRenderer>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Plays the aim clip once per entry into aim mode, guarded by dotAimState. After that, every
	/// frame shows the first-person rifle and rifle-mode moto, hides the plain moto, and keeps the
	/// cannon shooting.
	/// </summary>
	void dotMotoAim()
	{
		if(animationState == GameConstants.DOT_STATE_GET_MOTO_AIM && !dotAimState)
		{
			dotAnim[GameConstants.DOT_MOTO_AIM].speed = 1.5f;
			dotAnim.Play(GameConstants.DOT_MOTO_AIM);
			dotAimState = true;
		}
		GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.localScale = new Vector3(1,1,1);
		GameObject.Find(GameConstants.OBJ_DOT_MOTO).transform.localScale = new Vector3(0,0,0);
		GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLEMODE).transform.localScale = new Vector3(GameConstants.DOT_MOTO_SCALE_X,GameConstants.DOT_MOTO_SCALE_Y,GameConstants.DOT_MOTO_SCALE_Z);
		GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).GetComponent<RiffleFirstPersonCannon>().inShoot = true;
		
	}
	/// <summary>
	/// Grows the moto in from zero on each call. The first call in this state also plays the grab
	/// clip, hides the first-person rifle, and lowers the music volume to 0.5.
	/// </summary>
	void dotMoto()
	{
		if(animationState == GameConstants.DOT_STATE_GET_MOTO && !isGetMoto)
		{
			dotAnim[GameConstants.DOT_GET_MOTO].speed = 1.5f;
			dotAnim.Play(GameConstants.DOT_GET_MOTO);
			isGetMoto = true;
			isPrepareMoto = true;
			timeEffectGrabMoto = 0;
			GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.localScale = new Vector3(0,0,0);
			GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).GetComponent<RiffleFirstPersonCannon>().inShoot = false;
			GameObject.Find(GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker>().setVolume(0.5f);
		}
		// Each frame adds a fixed 5.2, so the scale can overshoot the GameConstants target by up
		// to 5.2 on its last step. Growth speed depends on frame rate, not time.
		if(scaleMoto_X < GameConstants.DOT_MOTO_SCALE_X)
		{
			scaleMoto_X += 5.2f;
		}
		if(scaleMoto_Y_Z < GameConstants.DOT_MOTO_SCALE_Y)
		{
			scaleMoto_Y_Z += 5.2f;
		}
		GameObject.Find(GameConstants.OBJ_DOT_MOTO).transform.localScale = new Vector3(scaleMoto_X,scaleMoto_Y_Z,scaleMoto_Y_Z);
		GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLEMODE).transform.localScale = new Vector3(0,0,0);
		// Keeps the grab effect on until both scale axes have reached their targets and 15 seconds
		// of deltaTime have passed since the grab clip started.
		if(scaleMoto_X < GameConstants.DOT_MOTO_SCALE_X || scaleMoto_Y_Z < GameConstants.DOT_MOTO_SCALE_Y || timeEffectGrabMoto < 15)
		{
			GameObject.Find(GameConstants.OBJ_EFFECT_GET_MOTO).GetComponent<EffectCreateMoto>().activateEffect = true;
			timeEffectGrabMoto += Time.deltaTime;
		}
		else
		{
			GameObject.Find(GameConstants.OBJ_EFFECT_GET_MOTO).GetComponent<EffectCreateMoto>().activateEffect = false;
		}

	}
	/// <summary>
	/// Works like dotSword but for the two discs: localScale.x of the left disc is the flag, and
	/// scale, trails, halos and the disc energy counter all change together on a toggle.
	/// </summary>
	void dotSpinnerDisc()
	{
		if(!isSpinnerActive)
		{
			if(GameObject.Find(GameConstants.OBJ_DISC_LEFT).transform.localScale.x > 0)
			{
				GameObject.Find(GameConstants.OBJ_DISC_LEFT).transform.localScale = new Vector3(0,0,0);
				GameObject.Find(GameConstants.OBJ_DISC_RIGHT).transform.localScale = new Vector3(0,0,0);
				GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<TrailRenderer>().enabled = false;
				GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<TrailRenderer>().enabled = false;
				// The Halo component is fetched by its type name as a string and cast to Behaviour
				// so that it can be enabled or disabled.
				Behaviour haloLeft = (Behaviour)GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent("Halo");
				haloLeft.enabled = false;
				Behaviour haloRight = (Behaviour)GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent("Halo");
				haloRight.enabled = false;
				GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<EnergyDisc>().startenergyDisc = false;

			}
		}
		else
		{
			if(GameObject.Find(GameConstants.OBJ_DISC_LEFT).transform.localScale.x == 0)
			{
				GameObject.Find(GameConstants.OBJ_DISC_LEFT).transform.localScale = new Vector3(GameConstants.DISC_SCALE,GameConstants.DISC_SCALE,GameConstants.DISC_SCALE);
				GameObject.Find(GameConstants.OBJ_DISC_RIGHT).transform.localScale = new Vector3(GameConstants.DISC_SCALE,GameConstants.DISC_SCALE,GameConstants.DISC_SCALE);
				GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<TrailRenderer>().enabled = true;
				GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<TrailRenderer>().enabled = true;
				Behaviour haloLeft = (Behaviour)GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent("Halo");
				haloLeft.enabled = true;
				Behaviour haloRight = (Behaviour)GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent("Halo");
				haloRight.enabled = true;
				GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<EnergyDisc>().startenergyDisc = true;
			}
		}
	}
	/// <summary>
	/// Stand-up after a low-energy fall. It starts only while dotKO is true, which a fall has set,
	/// and clears dotKO so the clip is not restarted.
	/// </summary>
	void dotStandUPToDownLowEnergy()
	{
		if(animationState == GameConstants.DOT_STATE_STANDUP_LOW_ENERGY && dotKO)
		{
			dotAnim[GameConstants.DOT_STANDUP_TO_LOW_ENERGY].speed = GameConstants.DOT_STANDUP_SPEED;
			dotAnim.Play(GameConstants.DOT_STANDUP_TO_LOW_ENERGY);
			dotKO = false;
		}
		// Charges the energy bar on every frame of this state, not only once.
		GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().chargeEnergyBar();
		// Once the clip ends, restores the normal camera, returns to RUN and clears the engine hit
		// flag so that movement input is accepted again.
		if(animationState == GameConstants.DOT_STATE_STANDUP_LOW_ENERGY && !dotKO && !dotAnim.IsPlaying(GameConstants.DOT_STANDUP_TO_LOW_ENERGY))
		{
			CameraController.instance.followBehind = false;
			CameraController.instance.damping = 0.2f;
			CameraController.instance.xCord = 250;
			animationState = GameConstants.DOT_STATE_RUN;
			engineScript.isHIT = false;
			GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().chargeEnergyBar();
		}
	}
	/// <summary>
	/// Low-energy fall: the first frame plays the clip, marks the knockout, pulls the camera out
	/// and slows the run. After the clip, every frame stops the run and requests the game over
	/// screen.
	/// </summary>
	void dotDownLowEnergy()
	{
		if(animationState == GameConstants.DOT_STATE_DOWN_LOW_ENERGY && !dotKO)
		{
			dotAnim[GameConstants.DOT_DOWN_LOW_ENERGY].speed = GameConstants.DOT_DOWN_LOW_ENERGY_SPEED;
			dotAnim.Play(GameConstants.DOT_DOWN_LOW_ENERGY);
			dotKO = true;
			isGetMoto = false;
			// A hit sets speedRun to +0.05 at this point, while this fall sets it to -0.05.
			engineScript.speedRun = -0.05f;
			CameraController.instance.damping = 0.5f;
			CameraController.instance.xCord = 700;
			CameraController.instance.height = 200;
		}
		if(animationState == GameConstants.DOT_STATE_DOWN_LOW_ENERGY && dotKO && !dotAnim.IsPlaying(GameConstants.DOT_DOWN_LOW_ENERGY))
		{
			engineScript.speedRun = 0f;
			engineScript.showGameOver = true;
			dotRunAnimSpeed = 0f;
		}
	}
	/// <summary>
	/// A one-shot action: play once behind the flag, then, once the clip has stopped, clear the
	/// flag and return to the run loop. The takle and jump handlers follow the same pattern.
	/// </summary>
	void dotLaunchRightDisc()
	{
		if(animationState == GameConstants.DOT_STATE_LAUNCH_DISC_RIGHT && !isdotLaunchDiscRight)
		{
			// The throw clip plays at the current run clip speed, so a throw made while still
			// ramping up plays slower.
			dotAnim[GameConstants.DOT_LAUNCH_DISC_RIGHT].speed = dotRunAnimSpeed;
			dotAnim.Play(GameConstants.DOT_LAUNCH_DISC_RIGHT);
			isdotLaunchDiscRight = true;
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_DISC_LAUNCH,0.4f);
		}
		if(animationState == GameConstants.DOT_STATE_LAUNCH_DISC_RIGHT && isdotLaunchDiscRight && !dotAnim.IsPlaying(GameConstants.DOT_LAUNCH_DISC_RIGHT))
		{
			isdotLaunchDiscRight = false;
			animationState = GameConstants.DOT_STATE_RUN_LOOP;
		}
	}
	/// <summary>
	/// Mirror of dotLaunchRightDisc for the left clip, with its own flag, so the two sides never
	/// share a guard.
	/// </summary>
	void dotLaunchLeftDisc()
	{
		if(animationState == GameConstants.DOT_STATE_LAUNCH_DISC_LEFT && !isdotLaunchDiscLeft)
		{
			dotAnim[GameConstants.DOT_LAUNCH_DISC_LEFT].speed = dotRunAnimSpeed;
			dotAnim.Play(GameConstants.DOT_LAUNCH_DISC_LEFT);
			isdotLaunchDiscLeft = true;
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_DISC_LAUNCH,0.4f);
		}
		if(animationState == GameConstants.DOT_STATE_LAUNCH_DISC_LEFT && isdotLaunchDiscLeft && !dotAnim.IsPlaying(GameConstants.DOT_LAUNCH_DISC_LEFT))
		{
			isdotLaunchDiscLeft = false;
			animationState = GameConstants.DOT_STATE_RUN_LOOP;
		}
	}
	/// <summary>
	/// The tackle uses a fixed speed from GameConstants instead of the run speed. The flag stops
	/// Play from being called again while the clip runs.
	/// </summary>
	void dotTakle()
	{
		if(animationState == GameConstants.DOT_STATE_TAKLE && !isdotTakle)
		{
			dotAnim[GameConstants.DOT_TAKLE].speed = GameConstants.DOT_TAKLE_SPEED;
			dotAnim.Play(GameConstants.DOT_TAKLE);
			isdotTakle = true;
		}
		if(animationState == GameConstants.DOT_STATE_TAKLE && isdotTakle && !dotAnim.IsPlaying(GameConstants.DOT_TAKLE))
		{
			isdotTakle = false;
			animationState = GameConstants.DOT_STATE_RUN_LOOP;
		}
	}
	/// <summary>
	/// The jump is a one-shot like the tackle. While the state is the jump, moveDown will not
	/// switch to a tackle.
	/// </summary>
	void dotJumpMiddle()
	{
		if(animationState == GameConstants.DOT_STATE_JUMP_MIDDLE && !isdotJumpMiddle)
		{
			dotAnim[GameConstants.DOT_JUMP_MIDDLE].speed = GameConstants.DOT_JUMP_MIDDLE_SPEED;
			dotAnim.Play(GameConstants.DOT_JUMP_MIDDLE);
			isdotJumpMiddle = true;
		}
		if(animationState == GameConstants.DOT_STATE_JUMP_MIDDLE && isdotJumpMiddle && !dotAnim.IsPlaying(GameConstants.DOT_JUMP_MIDDLE))
		{
			isdotJumpMiddle = false;
			animationState = GameConstants.DOT_STATE_RUN_LOOP;
		}
	}
	/// <summary>
	/// Front stand-up after a hit. It needs dotKO to be set, because dotHIT sets dotKO on its first
	/// frame and this clears it.
	/// </summary>
	void dotStandUP()
	{
		if(animationState == GameConstants.DOT_STATE_STANDUP_FRONT && dotKO)
		{
			dotAnim[GameConstants.DOT_STANDUP_FRONT].speed = GameConstants.DOT_STANDUP_SPEED;
			dotAnim.Play(GameConstants.DOT_STANDUP_FRONT);
			dotKO = false;
		}
		GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().chargeEnergyBar();
		// The run restarts through RUN, not RUN_LOOP, so dotRun replays the intro clip before
		// looping.
		if(animationState == GameConstants.DOT_STATE_STANDUP_FRONT && !dotKO && !dotAnim.IsPlaying(GameConstants.DOT_STANDUP_FRONT))
		{
			CameraController.instance.followBehind = false;
			CameraController.instance.damping = 0.2f;
			CameraController.instance.xCord = 250;
			animationState = GameConstants.DOT_STATE_RUN;
			engineScript.isHIT = false;
			GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().chargeEnergyBar();
		}
	}
	/// <summary>
	/// Front impact: the first frame plays the clip, sets dotKO, forgets the moto grab and moves
	/// the camera out to x 700 and height 200.
	/// </summary>
	void dotHIT()
	{
		if(animationState == GameConstants.DOT_STATE_IMPACT_FRONT && !dotKO)
		{
			dotAnim[GameConstants.DOT_IMPACT_FRONT].speed = GameConstants.DOT_HIT_IMPACT_SPEED;
			dotAnim.Play(GameConstants.DOT_IMPACT_FRONT);
			dotKO = true;
			isGetMoto = false;
			engineScript.speedRun = 0.05f;
			CameraController.instance.damping = 0.5f;
			CameraController.instance.xCord = 700;
			CameraController.instance.height = 200;
		}
		// After the impact clip ends, this block repeats every frame until something outside this
		// class changes the state.
		if(animationState == GameConstants.DOT_STATE_IMPACT_FRONT && dotKO && !dotAnim.IsPlaying(GameConstants.DOT_IMPACT_FRONT))
		{
			engineScript.speedRun = 0f;
			engineScript.showGameOver = true;
			dotRunAnimSpeed = 0f;
		}
	}
	/// <summary>
	/// Cases 1 and 2 both land here. The first stage starts the wake clip and moves to the loop
	/// state, and the loop stage waits for the wake clip to stop.
	/// </summary>
	void dotAwake()
	{
		if(animationState == GameConstants.DOT_STATE_AWAKE && !dotAnim.IsPlaying(GameConstants.DOT_AWAKE))
		{
			dotAnim[GameConstants.DOT_AWAKE].speed = GameConstants.DOT_AWAKE_SPEED;
			dotAnim.Play(GameConstants.DOT_AWAKE);
			animationState = GameConstants.DOT_STATE_AWAKE_LOOP;
		}
		// Opens the eyes on all three face materials and starts the wake loop if it is not already
		// playing.
		if(animationState == GameConstants.DOT_STATE_AWAKE_LOOP && !dotAnim.IsPlaying(GameConstants.DOT_AWAKE))
		{
			dotAnim[GameConstants.DOT_AWAKE_LOOP].speed = GameConstants.DOT_AWAKE_SPEED;
			materials[GameConstants.DOT_MATERIAL_FACE_1].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_OPEN];
			materials[GameConstants.DOT_MATERIAL_FACE_2].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_OPEN];
			materials[GameConstants.DOT_MATERIAL_FACE_3].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_OPEN];
			isOpenEye = true;
			if(!dotAnim.IsPlaying(GameConstants.DOT_AWAKE_LOOP))
			{
				dotAnim.Play(GameConstants.DOT_AWAKE_LOOP);
			}
		}
	}
	/// <summary>
	/// Ramps the speed the same way as dotRun, but plays the cover loop clip.
	/// </summary>
	void dotRunCover()
	{
		if(dotRunAnimSpeed < GameConstants.DOT_MAX_RUN_SPEED)
		{
			dotRunAnimSpeed += 0.05f;
		}
		else
		{
			// Clamps the speed, because 0.05 steps can pass the maximum. For example, a value 0.02
			// below the maximum overshoots by 0.03.
			dotRunAnimSpeed = GameConstants.DOT_MAX_RUN_SPEED; 
		}
		dotAnim[GameConstants.DOT_RUN_LOOP_COVER].speed = dotRunAnimSpeed;
		if(animationState == GameConstants.DOT_STATE_RUN_LOOP_COVER && !dotAnim.IsPlaying(GameConstants.DOT_RUN_LOOP_COVER) && !dotAnim.IsPlaying(GameConstants.DOT_RUN_LOOP_COVER))
		{
			dotAnim.Play(GameConstants.DOT_RUN_LOOP_COVER);
		}
	}
	void dotSwordHit1()
	{
		// Plays 0.5 slower than the run clip. For example, a run speed of 1.5 gives 1.0. At run
		// speeds below 0.5 the value is negative.
		dotAnim[GameConstants.DOT_RUN_HIT_WITH_SWORD_1].speed = dotRunAnimSpeed - 0.5f ;
		if(animationState == GameConstants.DOT_STATE_HIT_SWORD_1 && !dotAnim.IsPlaying(GameConstants.DOT_RUN_HIT_WITH_SWORD_1) && !dotAnim.IsPlaying(GameConstants.DOT_RUN_HIT_WITH_SWORD_1))
		{
			dotAnim.Play(GameConstants.DOT_RUN_HIT_WITH_SWORD_1);
			// Switches straight back to the sword run state. dotRunsword returns early while this
			// hit clip is still playing.
			animationState = GameConstants.DOT_STATE_RUN_SWORD;
		}
	}
	/// <summary>
	/// Same as dotSwordHit1 but with the second hit clip.
	/// </summary>
	void dotSwordHit2()
	{
		dotAnim[GameConstants.DOT_RUN_HIT_WITH_SWORD_2].speed = dotRunAnimSpeed  - 0.5f ;
		if(animationState == GameConstants.DOT_STATE_HIT_SWORD_2 && !dotAnim.IsPlaying(GameConstants.DOT_RUN_HIT_WITH_SWORD_2) && !dotAnim.IsPlaying(GameConstants.DOT_RUN_HIT_WITH_SWORD_2))
		{
			dotAnim.Play(GameConstants.DOT_RUN_HIT_WITH_SWORD_2);
			animationState = GameConstants.DOT_STATE_RUN_SWORD;
		}
	}
	/// <summary>
	/// Ramps the run clip down by 0.1 per frame. For example, from 1.0 it reaches zero after about
	/// ten frames, then plays the stop clip and moves to the to-be-continue state.
	/// </summary>
	void stopRunDot()
	{
		dotRunAnimSpeed-= 0.1f;
		if(dotRunAnimSpeed <= 0)
		{
			dotRunAnimSpeed = 0;
		}
		dotAnim[GameConstants.DOT_RUN_LOOP].speed = dotRunAnimSpeed;
		if(animationState == GameConstants.DOT_STATE_STOP_RUN && dotRunAnimSpeed > 0)
		{
			if(!dotAnim.IsPlaying(GameConstants.DOT_RUN_LOOP))
			{
				dotAnim.Play(GameConstants.DOT_RUN_LOOP);
			}
		}
		else
		{
			// Also taken when the state does not equal DOT_STATE_STOP_RUN, so the stop clip plays
			// straight away in that case.
			dotAnim[GameConstants.DOT_STOP_RUN].speed = 1.0f;
			dotAnim.Play(GameConstants.DOT_STOP_RUN);
			animationState = GameConstants.DOT_STATE_TO_BE_CONTINUE;			
		}
	}
	/// <summary>
	/// Waits for the stop clip, then plays the wake loop once behind isEndSectionAnim. When neither
	/// clip is playing, it plays the to-be-continue clip and parks the state at NO_ANIMATION.
	/// </summary>
	void dotToBeContinue()
	{
		if(animationState == GameConstants.DOT_STATE_TO_BE_CONTINUE && ! dotAnim.IsPlaying(GameConstants.DOT_STOP_RUN) && !isEndSectionAnim)
		{
			dotAnim[GameConstants.DOT_AWAKE_LOOP].speed = 1.0f;
			dotAnim.Play(GameConstants.DOT_AWAKE_LOOP);
			isEndSectionAnim = true;
		}
		if(animationState == GameConstants.DOT_STATE_TO_BE_CONTINUE && !dotAnim.IsPlaying(GameConstants.DOT_AWAKE_LOOP) && !dotAnim.IsPlaying(GameConstants.DOT_STOP_RUN))
		{
			dotAnim[GameConstants.DOT_TO_BE_CONTINUE].speed = 1.0f;
			dotAnim.Play(GameConstants.DOT_TO_BE_CONTINUE);
			animationState = GameConstants.DOT_STATE_NO_ANIMATION;
		}
	}
	/// <summary>
	/// Waits until both end clips have stopped, then passes isEndSection to the ending component
	/// and activates it. It does this on every frame the conditions hold.
	/// </summary>
	void activateEnding()
	{
		if(animationState == GameConstants.DOT_STATE_NO_ANIMATION && !dotAnim.IsPlaying(GameConstants.DOT_TO_BE_CONTINUE) && !dotAnim.IsPlaying(GameConstants.DOT_MOTO_STOP_TO_BE_CONTINUE))
		{
			GameObject.Find(GameConstants.OBJ_IMG_ENDING).GetComponent<TEnding>().isEndSection = isEndSection;
			GameObject.Find(GameConstants.OBJ_IMG_ENDING).GetComponent<TEnding>().activateEnding = true;
		}
	}
	/// <summary>
	/// Loops the to-be-continue loop clip and reopens the eyes. The state is left as it is, so this
	/// repeats whenever the clip is not playing.
	/// </summary>
	void dotRestartSection()
	{
		if(animationState == GameConstants.DOT_STATE_RESTART_TO_BE_CONTINUE && ! dotAnim.IsPlaying(GameConstants.DOT_TO_BE_CONTINUE_LOOP))
		{
			dotAnim.Play(GameConstants.DOT_TO_BE_CONTINUE_LOOP);
			materials[GameConstants.DOT_MATERIAL_FACE_1].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_OPEN];
			materials[GameConstants.DOT_MATERIAL_FACE_2].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_OPEN];
			materials[GameConstants.DOT_MATERIAL_FACE_3].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_OPEN];

		}
	}
	/// <summary>
	/// Skips the ramp and the loop while either sword hit clip plays, so a hit is not cut off by
	/// the loop clip.
	/// </summary>
	void dotRunsword()
	{
		if(animationState == GameConstants.DOT_STATE_RUN_SWORD && dotAnim.IsPlaying(GameConstants.DOT_RUN_HIT_WITH_SWORD_1))
		{
			return;
		}
		if(animationState == GameConstants.DOT_STATE_RUN_SWORD && dotAnim.IsPlaying(GameConstants.DOT_RUN_HIT_WITH_SWORD_2))
		{
			return;
		}
		if(dotRunAnimSpeed < GameConstants.DOT_MAX_RUN_SPEED)
		{
			dotRunAnimSpeed += 0.05f;
		}
		else
		{
			dotRunAnimSpeed = GameConstants.DOT_MAX_RUN_SPEED; 
		}
		dotAnim[GameConstants.DOT_RUN_LOOP_SWORD].speed = dotRunAnimSpeed;
		if(animationState == GameConstants.DOT_STATE_RUN_SWORD && !dotAnim.IsPlaying(GameConstants.DOT_RUN_LOOP_SWORD) && !dotAnim.IsPlaying(GameConstants.DOT_RUN_LOOP_SWORD))
		{
			dotAnim.Play(GameConstants.DOT_RUN_LOOP_SWORD);
		}
	}
	/// <summary>
	/// Run entry: the first call plays the intro clip and moves to RUN_LOOP, and the loop clip
	/// starts only after the intro clip ends. For example, starting from 0.5 toward a maximum of
	/// 1.5 takes 20 frames.
	/// </summary>
	void dotRun()
	{
		if(dotRunAnimSpeed < GameConstants.DOT_MAX_RUN_SPEED)
		{
			dotRunAnimSpeed += 0.05f;
		}
		else
		{
			dotRunAnimSpeed = GameConstants.DOT_MAX_RUN_SPEED; 
		}
		// Both run clips get the ramped speed, so a switch between them keeps the same pace.
		dotAnim[GameConstants.DOT_RUN].speed = dotRunAnimSpeed;
		dotAnim[GameConstants.DOT_RUN_LOOP].speed = dotRunAnimSpeed;
		if(animationState == GameConstants.DOT_STATE_RUN && !dotAnim.IsPlaying(GameConstants.DOT_RUN))
		{
			dotAnim.Play(GameConstants.DOT_RUN);
			animationState = GameConstants.DOT_STATE_RUN_LOOP;
		}
		if(animationState == GameConstants.DOT_STATE_RUN_LOOP && !dotAnim.IsPlaying(GameConstants.DOT_RUN) && !dotAnim.IsPlaying(GameConstants.DOT_RUN_LOOP))
		{
			dotAnim.Play(GameConstants.DOT_RUN_LOOP);
		}
	}
	/// <summary>
	/// Sets the sleep clip speed every frame and restarts the clip whenever it is not playing.
	/// </summary>
	void dotSleep()
	{
		dotAnim[GameConstants.DOT_SLEEP].speed = GameConstants.DOT_SLEEP_SPEED;
		if(!dotAnim.IsPlaying(GameConstants.DOT_SLEEP))
		{
			dotAnim.Play(GameConstants.DOT_SLEEP);
		}
	}
	/// <summary>
	/// Moves both body materials a little each frame toward one of two colours and flips the target
	/// once more than 5 seconds have passed.
	/// </summary>
	void changeStreamColor()
	{
		float blueFactor = 0.59f;
		if(engineScript.inRun)
		{
			// The blue channel target is far above 1 while running. Color does not clamp this, so
			// the lerp moves faster toward a brighter blue.
			blueFactor = 5.5f;
		}
		if(!pingPong)
		{
			materials[GameConstants.DOT_MATERIAL_BODY_1].SetColor("_Color", Color.Lerp(materials[GameConstants.DOT_MATERIAL_BODY_1].GetColor("_Color"),new Color(0f,0.19f,0f,0.5f),Time.deltaTime * changingSpeedColor ));
			materials[GameConstants.DOT_MATERIAL_BODY_2].SetColor("_Color", Color.Lerp(materials[GameConstants.DOT_MATERIAL_BODY_2].GetColor("_Color"),new Color(0f,0.19f,0f,0.5f),Time.deltaTime * changingSpeedColor));
		}
		else
		{
			materials[GameConstants.DOT_MATERIAL_BODY_1].SetColor("_Color", Color.Lerp(materials[GameConstants.DOT_MATERIAL_BODY_1].GetColor("_Color"),new Color(0f,0.19f,blueFactor,0.5f),Time.deltaTime * changingSpeedColor ));
			materials[GameConstants.DOT_MATERIAL_BODY_2].SetColor("_Color", Color.Lerp(materials[GameConstants.DOT_MATERIAL_BODY_2].GetColor("_Color"),new Color(0f,0.19f,blueFactor,0.5f),Time.deltaTime * changingSpeedColor));
		}
		
		if(timeChangeColor > 5)
		{
			timeChangeColor = 0;
			pingPong = !pingPong;
		}
		else
		{
			timeChangeColor += Time.deltaTime;
		}

	}
	/// <summary>
	/// Only acts in the shooter stage while aiming. It does nothing otherwise.
	/// </summary>
	public void moveUP()
	{
		
		if(engineScript.isStageShooter && dotAimState)
		{
			aimCannonDOT();
			return;
		}
	}
	/// <summary>
	/// Outside aiming, this starts a tackle unless a jump is in progress or the engine reports a
	/// hit.
	/// </summary>
	public void moveDown()
	{
		
		if(engineScript.isStageShooter && dotAimState)
		{
			aimCannonDOT();
			return;
		}
		if(animationState != GameConstants.DOT_STATE_JUMP_MIDDLE && !engineScript.isHIT)
		{
			animationState = GameConstants.DOT_STATE_TAKLE;
		}
	}
	/// <summary>
	/// Moves one lane left, from 1 to 0 or from 0 to -1. It is ignored while hit, while a right
	/// slide is running, or while a left slide is already running. At lane -1 nothing changes.
	/// </summary>
	public void moveLeft()
	{
		if(engineScript.isStageShooter && dotAimState)
		{
			aimCannonDOT();
			return;
		}
		if(engineScript.isHIT)
		{
			return;
		}
		if(isMovementRight)
		{
			return;
		}
		if(!isMovementLeft)
		{
			if(dotSpacePosition == 1)
			{
				dotSpacePosition = 0;
				isMovementLeft = true;
				setStartRotationLeft();
			}
			else if(dotSpacePosition == 0)
			{
				dotSpacePosition = -1;
				isMovementLeft = true;
				setStartRotationLeft();
			}
		}
	}
	/// <summary>
	/// Mirror of moveLeft: moves from -1 to 0 or from 0 to 1, with the same blocking rules.
	/// </summary>
	public void moveRight()
	{
		if(engineScript.isStageShooter && dotAimState)
		{
			aimCannonDOT();
			return;
		}
		if(engineScript.isHIT)
		{
			return;
		}
		if(isMovementLeft)
		{
			return;
		}
		if(!isMovementRight)
		{
			if(dotSpacePosition == -1)
			{
				dotSpacePosition = 0;
				isMovementRight = true;
				setStartRotationRight();
			}
			else if(dotSpacePosition == 0)
			{
				dotSpacePosition = 1;
				isMovementRight = true;
				setStartRotationRight();
			}
		}
	}
	/// <summary>
	/// Shooter aiming, using the mouse position. The outer quarter of the screen on each side yaws
	/// the camera by 0.3 degrees per call. For example, on a 1920-pixel screen the gutter is 480,
	/// so x above 1440 turns right.
	/// </summary>
	public void aimCannonDOT()
	{
		
		float gutterWidth = Screen.width / 4f;
		if (Input.mousePosition.x > Screen.width - gutterWidth)
		{
			CameraController.instance.transform.rotation = Quaternion.Euler(CameraController.instance.transform.rotation.eulerAngles.x,CameraController.instance.transform.rotation.eulerAngles.y + 0.3f,CameraController.instance.transform.rotation.eulerAngles.z);
		}
		else if (Input.mousePosition.x < gutterWidth) 
		{
			CameraController.instance.transform.rotation = Quaternion.Euler(CameraController.instance.transform.rotation.eulerAngles.x,CameraController.instance.transform.rotation.eulerAngles.y - 0.3f,CameraController.instance.transform.rotation.eulerAngles.z);
		}
		else
		{
			CameraController.instance.transform.rotation = Quaternion.Euler(CameraController.instance.transform.rotation.eulerAngles.x,CameraController.instance.transform.rotation.eulerAngles.y,CameraController.instance.transform.rotation.eulerAngles.z);
		}
		// Projects the mouse to the far clip plane, points the rifle at that world point, then
		// adds 90 degrees of yaw after the LookAt.
		Vector3 mousePos = new Vector3(Input.mousePosition.x,Input.mousePosition.y, Camera.main.farClipPlane);
		Vector3 final = Camera.main.ScreenToWorldPoint(mousePos);
		GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.LookAt(final, Vector3.up);
		GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.rotation = Quaternion.Euler(GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.rotation.eulerAngles.x,GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.rotation.eulerAngles.y + 90,GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON).transform.rotation.eulerAngles.z );
	}
	/// <summary>
	/// Applies the slide one frame at a time. Each frame sets the tilt, moves 0.1 on x, and steps
	/// the angle one degree toward 0. For example, a start angle of -20 gives 20 frames and 2 units
	/// of travel. A right move subtracts from x and a left move adds to it.
	/// </summary>
	void dotMove()
	{
		if(isMovementRight)
		{
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,dotAngleZ);
			transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
			if(dotAngleZ < 0)
			{
				dotAngleZ++;
			}
			else
			{
				// The slide ends when the angle reaches 0, which clears the flag and allows the
				// next lane change.
				isMovementRight = false;
				dotAngleZ = 0;
			}
		}
		if(isMovementLeft)
		{
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,dotAngleZ);
			transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
			if(dotAngleZ > 0)
			{
				dotAngleZ--;
			}
			else
			{
				isMovementLeft = false;
				dotAngleZ = 0;
			}
		}
	}
	/// <summary>
	/// Sets the starting tilt immediately so the first slide frame already shows it. dotMove then
	/// counts the angle back to 0.
	/// </summary>
	private void setStartRotationRight()
	{
		dotAngleZ = GameConstants.DOT_ROTATION_RIGHT;
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,dotAngleZ);
	}
	/// <summary>
	/// The left counterpart to setStartRotationRight. dotMove decrements this angle, so the slide
	/// only lasts more than one frame if the start value is positive.
	/// </summary>
	private void setStartRotationLeft()
	{
		dotAngleZ = GameConstants.DOT_ROTATION_LEFT;
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,dotAngleZ);
	}
}
