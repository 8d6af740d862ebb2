/*
 * Runs a staged boss encounter frame by frame. Once setActivateBoss places the object 500 units
 * ahead of the OBJ_DOT object and raises activateBoss, Update calls four methods in a fixed order:
 * the phase logic, the animation dispatcher, a texture scroll and a per-frame move along -z.
 * bossFightManager steps bossStep from 0 to 5 using per-phase timers and z comparisons against the
 * OBJ_DOT object. Along the way it drives the shared CameraController instance, enemy requests and
 * engine flags. Phase code only writes animStateBoss and speedBoss: animationBoss turns the state
 * into clip playback and moveBoss turns the speed into motion, both later in the same frame.
 * energyBossRun3 is lowered by trigger hits here, while the wheel and leg energies are public and
 * are never decreased in this class.
 */
using UnityEngine;

public class KBorgController : MonoBehaviour {
	
	/// <summary>
	/// Multiplied by Time.time in moveBossWheel to give the texture offset; at 0.001, after 100
	/// seconds the offset is 0.1.
	/// </summary>
	public float scrollSpeed = 0.001f;
	/// <summary>
	/// Only element 0 is read, by moveBossWheel, so the array needs at least one entry.
	/// </summary>
	public Material[] materials;
	private Animation kborgAnim;
	
	private EngineController engineScript;
	private DotController dotScript;
	private TEnergyBar energyBar;
	private EnergyRWCannon energyRWCannon;
	
	/// <summary>
	/// Taken in Start from the object named "stage1" through its Stage1 component; used to clear
	/// obstacles and enemies and to ask whether enemies of a given type exist.
	/// </summary>
	private IStage stage;
	
	/// <summary>
	/// Gate for Update. Only setActivateBoss sets it, and nothing here clears it.
	/// </summary>
	private bool activateBoss = false;
	
	/// <summary>
	/// Distance moved each frame along Vector3.back by moveBoss, not scaled by Time.deltaTime.
	/// Positive values move toward -z, -1 moves toward +z, and 0 holds position.
	/// </summary>
	private float speedBoss = 0.5f;
	
	/// <summary>
	/// Phase index. The phase blocks in bossFightManager are separate ifs, not else-ifs. A phase
	/// that changes bossStep without returning (1→2, 3→4, 4→5) therefore lets the next phase's
	/// block run in the same call.
	/// </summary>
	public int bossStep = 0;
	
	/// <summary>
	/// State code written by the phase logic and by OnTriggerEnter. animationBoss reads it and also
	/// advances it through transitional states.
	/// </summary>
	private int animStateBoss = 0;
	
	
	/// <summary>
	/// Seconds spent in the current phase. Reset to 0 on each bossStep change, and set to 10 by
	/// kborgJump on landing.
	/// </summary>
	private float timeBossStep = 0;
	
	/// <summary>
	/// Shared by both shoot methods; every 3 seconds it flips isShoot, so firing alternates 3 s on
	/// and 3 s off.
	/// </summary>
	private float timeShootKborg = 0;
	/// <summary>
	/// Seconds since the last bullet, compared with the bullet interval of the calling shoot
	/// method.
	/// </summary>
	private float timeShootKborgFrequency = 0;
	private bool isShoot = false;
	/// <summary>
	/// Snapped to the OBJ_DOT position each time firing turns on, and handed to every bullet as
	/// vectorTarget, so a burst aims at where OBJ_DOT was when it began.
	/// </summary>
	public Transform targetToShoot;
	/// <summary>
	/// Start derives the leg values as a third of the wheel maximum; with MAX_ENERGY_KBORGWHEEL =
	/// 10, each leg starts at about 3.33.
	/// </summary>
	public float energyKborgWheel = 0;
	public float energyKBorgLegSx = 0;
	public float energyKBorgLegDx = 0;
	/// <summary>
	/// Latch so hitWheelBack starts its clip once; turn2 needs it set to start its own clip and
	/// clears it afterwards.
	/// </summary>
	private bool isHitWheel = false;
	/// <summary>
	/// Accumulates time so a floor explosion is spawned every 0.2 s during the wheel retreat.
	/// </summary>
	private float timeGenerationFloorExplosion = 0;
	
	/// <summary>
	/// Initial forward speed, and the speed restored after each wheel retry.
	/// </summary>
	public float MAX_SPEEDBOSS_ATTACK_PATTERN1 = 0.5f;
	public float MAX_ENERGY_KBORGWHEEL = 10;
	/// <summary>
	/// Lowered by one per counted cannon hit in the RUN_3 state; at or below 0, phase 2 ends.
	/// </summary>
	public float energyBossRun3 = 5;
	/// <summary>
	/// Number of wheel rounds. Starting at 3, the wheel must be emptied three times: the first two
	/// send the boss back past OBJ_DOT (to 210, then 140 units) and refill the energy, and on the
	/// third emptying the value is 1, so the code jumps straight to phase 1.
	/// </summary>
	public int stepKborgRetryWheel = 3;
	
	private bool isTransformation = false;
	
	/// <summary>
	/// Set when kborgJump lands in phase 1. Phase 2 clears it before phase 3, where it is set again
	/// by landing or by the 2–4 s window.
	/// </summary>
	private bool isInJump = false;
	private float timeJumpBoss = 0;
	/// <summary>
	/// Distance to the landing marker measured at launch; while the remaining distance is above
	/// half of it, the jump methods also lift the object by 1 unit per frame.
	/// </summary>
	private float initialDistance = 0;
	
	/// <summary>
	/// Makes the jump methods set the jump state (and, in kborgJump2, the 100-unit lift) only on
	/// their first frame; cleared on landing.
	/// </summary>
	private bool isAnimationJump = false;
	
	/// <summary>
	/// Type-3 enemy waves still to be requested in phase 2 before its shooter sequence starts.
	/// </summary>
	private int waveEnemy = 2;
	private int waveEnemy2 = 2;
	/// <summary>
	/// Seconds into the phase-2 shooter sequence; reset whenever OBJ_DOT is off its vehicle.
	/// </summary>
	private float timeShooterMode = 0;
	
	public bool isBossDefeated = false;
	
	/// <summary>
	/// Accumulates time between explosion spawns during phase 4.
	/// </summary>
	private float timeFrequencyExplosionBoss = 0;
	private TMegaFlash _megaflash;
	/// <summary>
	/// Latch so the phase-4 explosion sound plays once.
	/// </summary>
	private bool isEsplode = false;
	/// <summary>
	/// Single latch shared by both legs, so the system-down voice plays once even if both legs are
	/// destroyed.
	/// </summary>
	private bool isDestroyLeg = false;
	private bool isTotalDestroy = false;
	
	/// <summary>
	/// Time since the last hit sound and score call; OnTriggerEnter throttles those to one per 0.5
	/// s.
	/// </summary>
	private float timeKborgEffectHIT = 0;
	
	// Use this for initialization
	void Start () {
		kborgAnim = GetComponent<Animation>();
		engineScript = GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
		dotScript = GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>();
		energyBar = GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>();
		// The scene object named "stage1" must carry a Stage1 component, which is stored behind
		// the IStage interface.
		stage =  GameObject.Find("stage1").GetComponent<Stage1>();
		
		// Copies only x from OBJ_DOT; y and z are set later by setActivateBoss.
		transform.position = new Vector3(GameObject.Find(GameConstants.OBJ_DOT).transform.position.x,transform.position.y,transform.position.z);	
		
		// Resets all energies from the public maximum, so changing MAX_ENERGY_KBORGWHEEL in the
		// inspector also rescales both legs.
		energyKborgWheel = MAX_ENERGY_KBORGWHEEL;
		energyKBorgLegSx = MAX_ENERGY_KBORGWHEEL/3;
		energyKBorgLegDx = MAX_ENERGY_KBORGWHEEL/3;
		speedBoss = MAX_SPEEDBOSS_ATTACK_PATTERN1;
		
		_megaflash = GameObject.Find(GameConstants.OBJ_IMG_FLASH).GetComponent<TMegaFlash>();
		
		energyRWCannon = GameObject.Find(GameConstants.OBJ_CANNON_ENERGY).GetComponent<EnergyRWCannon>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// While the engine reports a hit, nothing runs: phase timers, movement and animation all
		// freeze until the flag clears.
		if(engineScript.isHIT)
		{
			return;
		}
		
		if(activateBoss)
		{
			timeKborgEffectHIT += Time.deltaTime;
			bossFightManager();
			animationBoss();
			moveBossWheel();
			moveBoss();
		}
	}
	
	/// <summary>
	/// Fires single bullets from the mouth cannon in bursts governed by the 3-second toggle; used
	/// in phases 2 and 3.
	/// </summary>
	private void shootLaserMouth()
	{
		// Returns before any timer advances, so the burst cycle pauses while OBJ_DOT is off its
		// vehicle.
		if(!dotScript.dotWithMoto)
		{
			return;
		}
		
		float frqBullet;
		
		// The bullet interval is 0.5 s in phase 2 and 0.05 s otherwise, which in practice means
		// phase 3.
		if(bossStep == 2)
		{
			frqBullet = 0.5f;
		}
		else
		{
			frqBullet = 0.05f;
		}
		
		// When the 3 s toggle flips firing on, the target is moved to OBJ_DOT's current position;
		// when it flips off, the target is left where it was.
		if(timeShootKborg > 3)
		{
			isShoot = !isShoot;
			timeShootKborg = 0;
			if(isShoot)
			{
				targetToShoot.position = new Vector3(GameObject.Find(GameConstants.OBJ_DOT).transform.position.x,
				                                     GameObject.Find(GameConstants.OBJ_DOT).transform.position.y,
				                                     GameObject.Find(GameConstants.OBJ_DOT).transform.position.z);
			}
		}
		
		timeShootKborg += Time.deltaTime;
		
		float distance = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, this.transform.position);
		 
		// No bullets within 30 units of OBJ_DOT. The interval timer also stops there, keeping its
		// value for the next frame in range.
		if(isShoot && distance > 30)
		{
			// At 60 fps with a 0.05 s interval the timer passes the limit about every fourth
			// frame, because it restarts at 0 and then gains one frame's time.
			if(timeShootKborgFrequency > frqBullet)
			{
				createBullet(GameObject.Find(GameConstants.OBJ_CANNON_MOUNTH).transform.position.x,
				             GameObject.Find(GameConstants.OBJ_CANNON_MOUNTH).transform.position.y,
				             GameObject.Find(GameConstants.OBJ_CANNON_MOUNTH).transform.position.z);
				
				timeShootKborgFrequency = 0;
			}
			
			timeShootKborgFrequency += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Twin-cannon version used in phase 0: each shot spawns one bullet from each side cannon at a
	/// fixed 0.05 s interval. It shares the toggle and interval timers with shootLaserMouth.
	/// </summary>
	private void shootLaser()
	{
		if(!dotScript.dotWithMoto)
		{
			return;
		}
		
		if(timeShootKborg > 3)
		{
			isShoot = !isShoot;
			timeShootKborg = 0;
			if(isShoot)
			{
				targetToShoot.position = new Vector3(GameObject.Find(GameConstants.OBJ_DOT).transform.position.x,
				                                     GameObject.Find(GameConstants.OBJ_DOT).transform.position.y,
				                                     GameObject.Find(GameConstants.OBJ_DOT).transform.position.z);
			}
		}
		
		timeShootKborg += Time.deltaTime;
		
		float distance = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, this.transform.position);
		
		if(isShoot && distance > 30)
		{
			if(timeShootKborgFrequency > 0.05f)
			{
				createBullet(GameObject.Find(GameConstants.OBJ_CANNON_KBORG_DX).transform.position.x,
				             GameObject.Find(GameConstants.OBJ_CANNON_KBORG_DX).transform.position.y,
				             GameObject.Find(GameConstants.OBJ_CANNON_KBORG_DX).transform.position.z);
				
				createBullet(GameObject.Find(GameConstants.OBJ_CANNON_KBORG_SX).transform.position.x,
				             GameObject.Find(GameConstants.OBJ_CANNON_KBORG_SX).transform.position.y,
				             GameObject.Find(GameConstants.OBJ_CANNON_KBORG_SX).transform.position.z);
				
				timeShootKborgFrequency = 0;
			}
			
			timeShootKborgFrequency += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Runs the current phase's logic once per frame. Each phase reads its own timer and z
	/// positions relative to OBJ_DOT, then writes speed, animation state, camera and engine flags.
	/// It changes bossStep when that phase's exit condition is met.
	/// </summary>
	public void bossFightManager()
	{
		//BOSS STEP 0
		if(bossStep == 0)
		{
			// Intro window from 3 to 18 s: obstacles are cleared each frame and the stage runs in
			// shooter mode.
			if(timeBossStep > 3 && timeBossStep < 18)
			{
				stage.destroyAllObstacles();
				engineScript.isStageShooter = true;
				
				if(timeBossStep > 3 && timeBossStep < 10)
				{	
					// Comparing against the value assigned just after means the dynamic view and
					// the voice start only on the frame the distance changes, not every frame.
					if(CameraController.instance.distance != 900)
					{
						CameraController.instance.setCameraDinamicView(25,45,5,0.5f);
						engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_TARGET_LOCK,4.5f);
					}
					CameraController.instance.distance = 900;
				}
				else
				{
					CameraController.instance.target = GameObject.Find("markerKBorgHead").transform;
									
					if(CameraController.instance.distance != 60)
					{
						CameraController.instance.setCameraDinamicView(25,45,5,0.5f);
						engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_TARGET_LOCK,4.5f);
					}
					CameraController.instance.distance = 60;
					CameraController.instance.xCord = 0;
					
					// Applied on every frame of the 10–18 s window, after the guarded call above.
					CameraController.instance.setCameraDinamicView(25, 55, 5, 0.5f);
				}
			}
			
			if(timeBossStep > 18)
			{
				if(energyKborgWheel > 0)
				{
					// Between 18 and 19 s this camera view is reapplied on every frame.
					if(timeBossStep < 19)
					{
						CameraController.instance.setCameraDinamicView(25, 65, 10, 1.5f);
					}
					
					CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
					
					shootLaser();
					
					// While the boss is no more than 10 units behind OBJ_DOT in z, the camera
					// stays at 900. Once it falls 10 behind, the camera switches to -700 with
					// damping 4.
					if(this.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 10)
					{
						if(CameraController.instance.distance != 900)
						{
							CameraController.instance.setCameraDinamicView(25,55,7,1);
						}
						CameraController.instance.distance = 900;
						
						stage.destroyAllObstacles();
					}
					else
					{
						if(CameraController.instance.distance != -700)
						{
							CameraController.instance.setCameraDinamicView(25,55,7,1);
						}
						CameraController.instance.distance = -700;
						
						CameraController.instance.damping = 4;
						
						// Checking speedBoss > 0 makes this a one-time change. The boss stops 40
						// units behind, the vehicle cannon and its charge start, and the turn
						// animation begins.
						if(this.transform.position.z < GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 40 && speedBoss > 0)
						{
							speedBoss = 0;
							GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = true;
							engineScript.activatePowerUpCannon = true;
							
							energyRWCannon.maxCharge = false;
							energyRWCannon.startenergycannon = true;
							
							animStateBoss = GameConstants.K_BORG_STATE_TURN;
						}
					}
				}
				
				// Wheel emptied: the boss retreats toward +z (speed -1) until it passes OBJ_DOT by
				// 70 × remaining rounds, then gets full energy back and runs forward again.
				if(energyKborgWheel <= 0)
				{
					stage.destroyAllObstacles();
					
					engineScript.activatePowerUpCannon = false;
					animStateBoss = GameConstants.K_BORG_STATE_HIT_WHEEL;
					
					// With one round left, the count drops to 0 so the else branch below moves
					// straight to phase 1 without another retreat.
					if(stepKborgRetryWheel == 1)
					{
						stepKborgRetryWheel = 0;
					}
					
					if( stepKborgRetryWheel > 0)
					{
						speedBoss = -1;
					}
					else
					{
						energyKborgWheel = 0;
						bossStep = 1;
						timeBossStep = 0;
						return;
					}
					
					//GENERAZIONE ESPLOSIONE PAVIMENTO
					if(timeGenerationFloorExplosion > 0.2f)
					{
						createFloorExplosion();
						timeGenerationFloorExplosion = 0;
					}
					
					timeGenerationFloorExplosion += Time.deltaTime;
					
					// While the camera is behind (negative distance), it switches to the front
					// once the retreating boss is 5 units past OBJ_DOT, and the vehicle cannon is
					// turned off.
					if(CameraController.instance.distance < 0)
					{
						if(this.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 5)
						{
							if(CameraController.instance.distance != 900)
							{
								CameraController.instance.setCameraDinamicView(25,55,7,1);
								engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ERROR_SYSTEM_DOWN,4.5f);
							}
							CameraController.instance.distance = 900;
							GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
						}
					}
					
					if(CameraController.instance.distance > 0)
					{
						// The threshold shrinks with the rounds left: 3 rounds need z more than
						// 210 past OBJ_DOT, 2 rounds need 140.
						if(this.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 70 * stepKborgRetryWheel)
						{
							stepKborgRetryWheel--;
							
							if(stepKborgRetryWheel > 0)
							{
								energyKborgWheel = MAX_ENERGY_KBORGWHEEL;
							}
							
							animStateBoss = GameConstants.K_BORG_STATE_TURN2;
							
							speedBoss = MAX_SPEEDBOSS_ATTACK_PATTERN1;
							
							engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ERROR_SYSTEM_OK,4.5f);
							
							if(stepKborgRetryWheel <= 0)
							{
								stepKborgRetryWheel = 0;
								bossStep = 1;
								timeBossStep = 0;
								speedBoss = 0;
								return;
							}
						}
					}
				}
				
				// From 18 s on, shooter mode is cleared each frame, unless an earlier return in
				// this block skipped this line.
				engineScript.isStageShooter = false;
				
			}
			
			// Advances only when the block above did not return, so the step-change frames leave
			// timeBossStep at the 0 they just set.
			timeBossStep += Time.deltaTime;
		}
		
		//BOSS2
		if(bossStep == 1)
		{	
			// Phase 1 starts with an idle pose for its first 4 seconds. The window starts above 0,
			// so the first frame, with the timer at exactly 0, is skipped.
			if(timeBossStep > 0 && timeBossStep < 4)
			{
				speedBoss = 0;
				animStateBoss = GameConstants.K_BORG_STATE_IDLE_BEFORE_TRANSFORM;
				// Fires on the single frame whose step crosses 1 s; for example, a timer of 0.98
				// plus a delta of 0.033 gives 1.013.
				if(timeBossStep <= 1 && timeBossStep + Time.deltaTime > 1)
				{
					engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ERROR_SYSTEM_DOWN,4.5f);
				}
			}
			
			if(timeBossStep > 4 && timeBossStep < 7)
			{
				animStateBoss = GameConstants.K_BORG_STATE_TRANSFORM;
				if(timeBossStep <= 5 && timeBossStep + Time.deltaTime > 5)
				{
					engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ACTIVATION_WALKING_MODE,4.5f);
				}
			}	
			
			
			// After 7 s the phase waits for the RUN_2 state, which transformation() sets when its
			// clip stops. The boss then retreats toward +z.
			if(timeBossStep > 7)
			{
				stage.destroyAllObstacles();
				
				if(animStateBoss == GameConstants.K_BORG_STATE_RUN_2)
				{
					speedBoss = -1;
					
					if(CameraController.instance.distance < 0)
					{
						if(this.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 5)
						{
							if(CameraController.instance.distance != 900)
							{
								CameraController.instance.setCameraDinamicView(25,55,7,1);
							}
							CameraController.instance.distance = 900;
							GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
						}
					}
					
					if(CameraController.instance.distance > 0)
					{
						// 100 units past OBJ_DOT the boss stops, the camera frames the head, and
						// after 4 s the jump to the first landing marker starts.
						if(this.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 100)
						{
							CameraController.instance.target = GameObject.Find("markerKBorgHead").transform;
							
							CameraController.instance.distance = 100;
							CameraController.instance.xCord = 0;
							
							speedBoss = 0;
							
							engineScript.isStageShooter = true;
							
							if(!isInJump)
							{
								// Until 4 s pass, initialDistance is re-measured every frame, so
								// the jump uses the distance at launch.
								if(timeJumpBoss > 4)
								{
									if(timeJumpBoss <= 4.1f && timeJumpBoss + Time.deltaTime > 4.1f)
									{
										engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_JUMP,4.5f);
									}
									
									// Called every frame until it lands; on landing it sets
									// timeBossStep to 10, so the check above waits about 5 more
									// seconds.
									kborgJump(GameObject.Find(GameConstants.OBJ_KBORG_LANDING1).transform,initialDistance);
								}
								else
								{
									initialDistance = Vector3.Distance(this.transform.position, GameObject.Find(GameConstants.OBJ_KBORG_LANDING1).transform.position);
								}
								
								timeJumpBoss += Time.deltaTime;
							
							}
							else
							{
								
								if(CameraController.instance.fieldView > 25)
								{
									CameraController.instance.fieldView--;
								}
								
								if(timeBossStep > 15)
								{
									
									bossStep = 2;
									timeBossStep = 0;
									
									CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
									
									if(CameraController.instance.distance != 900)
									{
										CameraController.instance.setCameraDinamicView(25,55,7,1);
									}
									CameraController.instance.distance = 900;
									CameraController.instance.xCord = 0;
									
									engineScript.isStageShooter = false;
									
									// Adds 150 to each scale axis. kborgJump2 removes exactly this
									// amount on its landing, so the two must stay matched.
									this.transform.localScale = this.transform.localScale + new Vector3(150,150,150);
									
									engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ERROR_SYSTEM_OK,4.5f);
								}
							}
						}
					}
				}
				
			}
			
			timeBossStep += Time.deltaTime;
		}
		
		//BOSS3
		if(bossStep == 2)
		{
			stage.destroyAllObstacles();
			
			// Phase 2 has no return, so it runs in the same call in which phase 1 sets bossStep to
			// 2.
			engineScript.activatePowerUpCannon = true;
			
			if(waveEnemy > 0)
			{
				// Requests a new wave only when no type-3 enemy is present. Random.Range with int
				// bounds excludes the upper bound, so each wave asks for 1 or 2 enemies.
				if(!stage.isEnemyPresentByType(3))
				{
					engineScript.activateEnemyType3 = true;
					engineScript.numEnemyGenerationType3 = Random.Range(1,3);
					waveEnemy--;
				}
			}
			
			
			if(waveEnemy <=0)
			{
				// Shooter mode is switched on by the 6–7 s window below. After 20 s the boss moves
				// forward until it is 20 units behind OBJ_DOT, then stops and starts the RUN3
				// transformation once.
				if(engineScript.isStageShooter)
				{
					if(timeShooterMode > 20 )
					{
						if(this.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 20)
						{
							speedBoss = 0.5f;
						}
						else
						{
							if(speedBoss > 0)
							{
								animStateBoss = GameConstants.K_BORG_STATE_TRANSFORMATION_RUN3;
								engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_TARGET_LOCK,4.5f);
							}
							
							speedBoss = 0;
						}
					}
					
				}
				// The sequence advances only while OBJ_DOT is on its vehicle. Otherwise the else
				// branch resets the timer and aiming, restarting the sequence from 0.
				if(!engineScript.isHIT && dotScript.dotWithMoto)
				{
					// Every frame of the 6–7 s window reapplies this side camera and clears all
					// enemies.
					if(timeShooterMode > 6 && timeShooterMode < 7)
					{
						CameraController.instance.height = 0;
						CameraController.instance.xCord = -5000;
						CameraController.instance.distance = 5000;
						CameraController.instance.damping = 4;
						CameraController.instance.target = GameObject.Find("riffleCalce").transform;
						engineScript.isStageShooter = true;
						stage.destroyAllEnemy();
							
					}
					
					if(timeShooterMode > 10)
					{
						dotScript.animationState = GameConstants.DOT_STATE_GET_MOTO_AIM;
					}
					
					// From 13 s the camera moves to first person unless the dot script already
					// handles it, the mouth laser fires, and type-3 and type-4 enemies are kept
					// topped up.
					if(timeShooterMode > 13)
					{
						if(timeShooterMode > 10)
						{
							dotScript.animationState = GameConstants.DOT_STATE_GET_MOTO_AIM;
						}
						
						if(!dotScript.isShootFirstPerson)
						{
							CameraController.instance.distance = 0;
						}
						
						CameraController.instance.height = 0;
						CameraController.instance.xCord = 0;
						CameraController.instance.damping = 4;
								
						shootLaserMouth();
					
						if(!stage.isEnemyPresentByType(4))
						{
							engineScript.activateEnemyType4 = true;
							engineScript.numEnemyGenerationType4 = Random.Range(1,3);
						}
						
						if(!stage.isEnemyPresentByType(3))
						{
							engineScript.activateEnemyType3 = true;
							engineScript.numEnemyGenerationType3 = Random.Range(1,3);
							
							if(dotScript.dotWithMoto)
							{
								waveEnemy2--;
							}
						}
						
						// energyBossRun3 falls only through cannon hits in OnTriggerEnter. At 0
						// the next phase is set up: the jump distance to the second landing marker
						// is measured and the jump flags and aiming are reset.
						if(energyBossRun3 <= 0)
						{
							bossStep = 3;
							timeBossStep = 0;
							initialDistance = Vector3.Distance(this.transform.position, GameObject.Find(GameConstants.OBJ_KBORG_LANDING2).transform.position);
							isInJump = false;
							isAnimationJump = false;
							CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
							
							dotScript.dotAimState = false;
							dotScript.isGetMoto = false;
							
							timeShooterMode = 0;
							
							engineScript.isStageShooter = false;
							
							dotScript.animationState = GameConstants.DOT_STATE_GET_MOTO;
						}	
					}
					
					timeShooterMode += Time.deltaTime;
				}
				else
				{
					CameraController.instance.target = GameObject.Find("dotCameraPoint").transform;
					dotScript.dotAimState = false;
					timeShooterMode = 0;
				}
			}
		}
		
		//BOSS4
		if(bossStep == 3)
		{
			// Phase 3: jump to the second landing marker, drop to OBJ_DOT's height, then repeat
			// the behind-the-vehicle approach until both legs are destroyed.
			stage.destroyAllObstacles();
			
			
			// Logged on every frame of this phase.
			Debug.Log("Initial Disntance->" + initialDistance);
			
			// Between 2 and 4 s isInJump is forced true, which ends kborgJump2 calls and moves the
			// phase to the descent below.
			if(timeBossStep > 2 && timeBossStep < 4)
			{
				stage.destroyAllEnemy();
				isInJump = true;
				engineScript.isStageShooter = false;
				dotScript.animationState = GameConstants.DOT_STATE_GET_MOTO;
				
				if(CameraController.instance.distance != 900)
				{
					CameraController.instance.setCameraDinamicView(25,65,7,1);
					engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_JUMP,4.5f);
				}
				CameraController.instance.distance = 900;
			}
			
			if(!isInJump)
			{
				kborgJump2(GameObject.Find(GameConstants.OBJ_KBORG_LANDING2).transform,initialDistance);
			}
			else
			{
				Debug.Log("--- fine risalto ---");
				
				// Descends 1 unit per frame until within 0.5 of OBJ_DOT's height, before any
				// forward movement.
				if(this.transform.position.y > GameObject.Find(GameConstants.OBJ_DOT).transform.position.y + 0.5f)
				{
					this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y -1,this.transform.position.z);
				}
				else if(this.transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 10)
				{
					speedBoss = 0.5f;
					
					if(CameraController.instance.distance != 900)
					{
						CameraController.instance.setCameraDinamicView(25,65,7,1);
					}
					CameraController.instance.distance = 900;
				}
				else
				{
					if(CameraController.instance.distance != -700)
					{
						CameraController.instance.setCameraDinamicView(25,55,7,1);
					}
					
					CameraController.instance.distance = -700;
					
					CameraController.instance.damping = 4;
					
					// Once 40 units behind OBJ_DOT: the first frame stops the boss and starts the
					// cannon, and every frame keeps 1 to 3 type-4 enemies (Random.Range(1,4)) and
					// runs the mouth laser.
					if(transform.position.z < GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 40)
					{	
						if(speedBoss > 0)
						{
							speedBoss = 0;
							GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = true;
							
							
							energyRWCannon.maxCharge = false;
							energyRWCannon.startenergycannon = true;
							
							animStateBoss = GameConstants.K_BORG_STATE_TURNRUN4;
							
							engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_TARGET_LOCK,4.5f);
						}
						
						if(!stage.isEnemyPresentByType(4))
						{
							engineScript.activateEnemyType4 = true;
							engineScript.numEnemyGenerationType4 = Random.Range(1,4);
						}
					
						shootLaserMouth();
						
						// Because of the else-if, only one single-leg state is chosen per frame,
						// with the Sx check taking priority; the check below overrides both when
						// both are empty.
						if(energyKBorgLegSx <= 0)
						{
							animStateBoss = GameConstants.K_BORG_STATE_DESTROY_LEG_DX;
							
							if(!isDestroyLeg)
							{
								engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ERROR_SYSTEM_DOWN,4.5f);
								isDestroyLeg = true;
							}
						}
						else if(energyKBorgLegDx <= 0)
						{
							animStateBoss = GameConstants.K_BORG_STATE_DESTROY_LEG_SX;
							if(!isDestroyLeg)
							{
								engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ERROR_SYSTEM_DOWN,4.5f);
								isDestroyLeg = true;
							}
						}
						
						// Starting the flash and moving to phase 4 lets the phase-4 block run in
						// this same call.
						if(energyKBorgLegSx <= 0 && energyKBorgLegDx <= 0)
						{
							animStateBoss = GameConstants.K_BORG_STATE_DESTROY_TOTAL;
							_megaflash.activateFlash = true;
							bossStep = 4;
							timeBossStep = 0;
						}
					}
				}
			}
			
			timeBossStep += Time.deltaTime;
			
		}
		
		// Each frame turns the boss by 0.05°, 1.5° and -0.05° on x, y and z and spawns an
		// explosion every 0.2 s.
		if(bossStep == 4)
		{
			engineScript.destroyAllObstacles();
			
			if(!isTotalDestroy)
			{
				engineScript.generateVoiceEffect(GameConstants.VOICE_KBORG_ERROR,4.5f);
				isTotalDestroy = true;
			}
			
			
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x + 0.05f,transform.rotation.eulerAngles.y + 1.5f,transform.rotation.eulerAngles.z - 0.05f);
			
			
			if(timeFrequencyExplosionBoss > 0.2f){
				setExplosionObstacle();
				timeFrequencyExplosionBoss = 0;
			}
			
			// While the flash is full, the boss drops 1000 units every frame; the explosion sound
			// plays only on the first such frame.
			if(_megaflash.isFullFlash)
			{
				this.transform.position = new Vector3(transform.position.x,transform.position.y - 1000,transform.position.z);
				if(!isEsplode)
				{
					
					engineScript.generateSoundEffect(GameConstants.SOUND_BOSS_EXP, 0.5f);
					isEsplode = true;
				}
				
			}
			
			timeFrequencyExplosionBoss += Time.deltaTime;
			
			// The phase ends when the flash component clears activateFlash; phase 5 then runs in
			// the same call.
			if(!_megaflash.activateFlash)
			{
				bossStep = 5;
				energyBar.setEnergyStatusStop();
				dotScript.animationState = GameConstants.DOT_STATE_STOPMOTO_TOBECONTINUE;
			}
		}
		
		// Final phase with no exit: every frame clears obstacles, disables the cannon, narrows the
		// field of view by 0.1 down to cameraEndingView, and sets the completion flag again.
		if(bossStep == 5)
		{
			engineScript.destroyAllObstacles();
			GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
			engineScript.isEndSection = true;
			if(CameraController.instance.fieldView > engineScript.cameraEndingView)
			{
				CameraController.instance.fieldView -= 0.1f;
			}
			
			GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().session2Complete = true;
		}
		
	}
	
	//Va a prendere dentro la posizione del target landing
	private void kborgJump(Transform targetLanding, float _initialDistance)
	{
		
		if(!isAnimationJump)
		{
			animStateBoss = GameConstants.K_BORG_STATE_JUMP;
			isAnimationJump = true;
		}
		
		if(CameraController.instance.fieldView < 55)
		{
			CameraController.instance.fieldView++;
		}
		
		transform.position = Vector3.MoveTowards(this.transform.position, targetLanding.position,2);
		
		float _distance = Vector3.Distance(this.transform.position, targetLanding.transform.position);
		
		
		if(_distance > _initialDistance / 2)
		{
			transform.position = new Vector3(this.transform.position.x,this.transform.position.y + 1,this.transform.position.z);
		}
		
		if(_distance <10)
		{
			this.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
		                                               90,
		                                               transform.rotation.eulerAngles.z);
			isInJump = true;
			isAnimationJump = false;
			CameraController.instance.fieldView = 25;
			timeBossStep = 10;
		}
	}
	
	/// <summary>
	/// Phase-3 jump. On its first frame the object jumps up 100 units, then moves 0.5 units per
	/// frame toward the target with the same half-distance lift. Within 10 units it removes the 150
	/// added to the scale in phase 1.
	/// </summary>
	private void kborgJump2(Transform targetLanding, float _initialDistance)
	{
		
		if(!isAnimationJump)
		{
			animStateBoss = GameConstants.K_BORG_STATE_JUMP;
			isAnimationJump = true;
			
			this.transform.position = new Vector3(this.transform.position.x,
			                                      this.transform.position.y + 100,
			                                      this.transform.position.z);
		}
		
		if(CameraController.instance.fieldView < 55)
		{
			CameraController.instance.fieldView++;
		}
		
		transform.position = Vector3.MoveTowards(this.transform.position, targetLanding.position, 0.5f);
		
		float _distance = Vector3.Distance(this.transform.position, targetLanding.transform.position);
		
		
		if(_distance > _initialDistance / 2)
		{
			transform.position = new Vector3(this.transform.position.x,this.transform.position.y + 1,this.transform.position.z);
		}
		
		if(_distance < 10)
		{
			
			isInJump = true;
			isAnimationJump = false;
			this.transform.localScale = this.transform.localScale - new Vector3(150,150,150);
		}
	}
	
	/// <summary>
	/// Only the first call does anything. It puts the boss 500 units ahead of OBJ_DOT in z at its
	/// height, keeps x, and faces yaw 270.
	/// </summary>
	public void setActivateBoss()
	{
		if(!this.activateBoss)
		{
			this.transform.position = new Vector3(this.transform.position.x,
			                                      GameObject.Find(GameConstants.OBJ_DOT).transform.position.y,
			                                      GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 500);
			this.transform.rotation = Quaternion.Euler(0,270,0);
			this.activateBoss = true;
		}
	}
	
	/// <summary>
	/// Unscaled per-frame step; at 0.5 and 60 fps the boss covers about 30 units per second toward
	/// -z.
	/// </summary>
	private void moveBoss()
	{
		transform.position += Vector3.back * this.speedBoss;
	}
	
	/// <summary>
	/// The offset comes from Time.time, not an accumulated sum, so it jumps ahead after frames in
	/// which Update returned early.
	/// </summary>
	private void moveBossWheel()
	{
		float offset = Time.time * scrollSpeed;
       
		materials[0].SetTextureOffset("_MainTex", new Vector2(offset,0));
	}
	
	/// <summary>
	/// Picks a handler by matching animStateBoss against the literal case numbers; a state value
	/// that matches no case plays nothing. Cases 1 and 2 share idleRunBack, and 13 and 14 share
	/// idleRunBackReverse.
	/// </summary>
	private void animationBoss()
	{
		switch(animStateBoss)
		{
		case 0:
			idleRun();
			break;
				
		case 1:
			idleRunBack();
			break;
			
		case 2:
			idleRunBack();
			break;
			
		case 3:
			hitWheelBack();
			break;
			
		case 4:
			turn2();
			break;
			
		case 5:
			idleBeforeTransform();
			break;
			
		case 6:
			transformation();
			break;
			
		case 7:
			run2();
			break;
			
		case 8:
			bossJump();
			break;
			
		case 9:
			transformationRun3();
			break;
		
		case 10:
			run3();
			break;
		
		case 11:
			hitRun3();
			break;
			
		case 12:
			startTojumpTuRun2();
			break;
			
		case 13:
			idleRunBackReverse();
			break;
			
		case 14:
			idleRunBackReverse();
			break;
			
		case 15:
			destroyLegDxRun4();
			break;
		
		case 16:
			destroyLegSxRun4();
			break;
			
		case 17:
			totallyDefeated();
			break;
		}
	}
	
	/// <summary>
	/// Plays the destroy clip once at a third of the normal run speed; isBossDefeated is the latch.
	/// </summary>
	private void totallyDefeated()
	{
		kborgAnim[GameConstants.K_BORG_DESTROY].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED/3;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_DESTROY_TOTAL && !isBossDefeated)
		{
			kborgAnim.Play(GameConstants.K_BORG_DESTROY);
			isBossDefeated = true;
		}
	}
	
	/// <summary>
	/// Starts the clip whenever the state matches and the clip is not playing. The state never
	/// changes here, so the clip restarts each time it ends.
	/// </summary>
	private void destroyLegDxRun4()
	{
		kborgAnim[GameConstants.K_BORG_RUN4_DESTROY_LEG_DX].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_DESTROY_LEG_DX && 
		   !kborgAnim.IsPlaying(GameConstants.K_BORG_RUN4_DESTROY_LEG_DX) && 
		    !kborgAnim.IsPlaying(GameConstants.K_BORG_RUN4_DESTROY_LEG_DX))
		{
			kborgAnim.Play(GameConstants.K_BORG_RUN4_DESTROY_LEG_DX);
		}
	}
	
	private void destroyLegSxRun4()
	{
		kborgAnim[GameConstants.K_BORG_RUN4_DESTROY_LEG_SX].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_DESTROY_LEG_SX && 
		   !kborgAnim.IsPlaying(GameConstants.K_BORG_RUN4_DESTROY_LEG_SX) && 
		    !kborgAnim.IsPlaying(GameConstants.K_BORG_RUN4_DESTROY_LEG_SX))
		{
			kborgAnim.Play(GameConstants.K_BORG_RUN4_DESTROY_LEG_SX);
		}
	}	
	
	/// <summary>
	/// Two stages: TURNRUN4 starts the turn clip and moves to RUN4 at once; the RUN4 clip loops
	/// only after the turn clip ends.
	/// </summary>
	private void idleRunBackReverse()
	{
		kborgAnim[GameConstants.K_BORG_TURN_TO_RUN4].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		kborgAnim[GameConstants.K_BORG_RUN4].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_TURNRUN4  && !kborgAnim.IsPlaying(GameConstants.K_BORG_TURN_TO_RUN4))
		{
			kborgAnim.Play(GameConstants.K_BORG_TURN_TO_RUN4);
			animStateBoss = GameConstants.K_BORG_STATE_RUN4;
		}
		
		if(animStateBoss == GameConstants.K_BORG_STATE_RUN4  && !kborgAnim.IsPlaying(GameConstants.K_BORG_TURN_TO_RUN4) && !kborgAnim.IsPlaying(GameConstants.K_BORG_RUN4))
		{
			kborgAnim.Play(GameConstants.K_BORG_RUN4);
		}
	}
	
	/// <summary>
	/// Plays the transform-to-run2 clip and moves to the jump state; bossJump returns early while
	/// this clip plays.
	/// </summary>
	private void startTojumpTuRun2()
	{
		kborgAnim[GameConstants.K_BORG_TRANSFORM_TO_RUN2].speed = GameConstants.K_BORG_TRANSFORMATION_LATERAL_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_TRANSFORM_TO_RUN2  && !kborgAnim.IsPlaying(GameConstants.K_BORG_TRANSFORM_TO_RUN2))
		{
			kborgAnim.Play(GameConstants.K_BORG_TRANSFORM_TO_RUN2);
			animStateBoss = GameConstants.K_BORG_STATE_JUMP;
		}
	}
	
	/// <summary>
	/// Plays the hit clip and sets the state back to RUN_3 at once. If the clip is still playing,
	/// the state stays HIT_RUN_3, and OnTriggerEnter does not count hits in that state.
	/// </summary>
	private void hitRun3()
	{
		kborgAnim[GameConstants.K_BORG_HIT_RUN3].speed = GameConstants.K_BORG_TRANSFORMATION_LATERAL_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_HIT_RUN_3  && !kborgAnim.IsPlaying(GameConstants.K_BORG_HIT_RUN3))
		{
			kborgAnim.Play(GameConstants.K_BORG_HIT_RUN3);
			animStateBoss = GameConstants.K_BORG_STATE_RUN_3;
		}
	}
	
	/// <summary>
	/// Plays the transformation clip once and moves to RUN_3; run3 waits while it plays.
	/// </summary>
	private void transformationRun3()
	{
		kborgAnim[GameConstants.K_BORG_TRANSFORMATION_RUN3].speed = GameConstants.K_BORG_TRANSFORMATION_LATERAL_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_TRANSFORMATION_RUN3  && !kborgAnim.IsPlaying(GameConstants.K_BORG_TRANSFORMATION_RUN3))
		{
			kborgAnim.Play(GameConstants.K_BORG_TRANSFORMATION_RUN3);
			animStateBoss = GameConstants.K_BORG_STATE_RUN_3;
		}
	}
	
	/// <summary>
	/// Loops the RUN3 clip, but only while neither the hit clip nor the transformation clip is
	/// playing.
	/// </summary>
	private void run3()
	{
		if(kborgAnim.IsPlaying(GameConstants.K_BORG_HIT_RUN3))
		{
			return;
		}
		
		if(kborgAnim.IsPlaying(GameConstants.K_BORG_TRANSFORMATION_RUN3))
		{
			return;
		}
		
		kborgAnim[GameConstants.K_BORG_RUN3].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_RUN_3  && 
		   !kborgAnim.IsPlaying(GameConstants.K_BORG_RUN3))
		{
			kborgAnim.Play(GameConstants.K_BORG_RUN3);
		}
	}
	
	/// <summary>
	/// Starts the jump clip and moves to RUN_2 at once. Phase 1 waits on RUN_2, and run2 returns
	/// early while the jump clip plays.
	/// </summary>
	private void bossJump()
	{
		if(kborgAnim.IsPlaying(GameConstants.K_BORG_TRANSFORM_TO_RUN2))
		{
			return;
		}
		
		kborgAnim[GameConstants.K_BORG_JUMP].speed = GameConstants.K_BORG_JUMP_ANIMATION_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_JUMP  && !kborgAnim.IsPlaying(GameConstants.K_BORG_JUMP))
		{
			kborgAnim.Play(GameConstants.K_BORG_JUMP);
			animStateBoss = GameConstants.K_BORG_STATE_RUN_2;
		}
	}
	
	private void idleBeforeTransform()
	{
		kborgAnim[GameConstants.K_BORG_IDLE_BEFORE_TRANSFORMATION].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		if(animStateBoss == GameConstants.K_BORG_STATE_IDLE_BEFORE_TRANSFORM && !kborgAnim.IsPlaying(GameConstants.K_BORG_IDLE_BEFORE_TRANSFORMATION))
		{
			kborgAnim.Play(GameConstants.K_BORG_IDLE_BEFORE_TRANSFORMATION);
		}
	}
	
	/// <summary>
	/// isTransformation makes the clip start only once. As soon as the clip is not playing, the
	/// state becomes RUN_2, which phase 1 waits for.
	/// </summary>
	private void transformation()
	{
		kborgAnim[GameConstants.K_BORG_TRANSFORMATION].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED - 1;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_TRANSFORM && !isTransformation)
		{
			kborgAnim.Play(GameConstants.K_BORG_TRANSFORMATION);
			isTransformation = true;
		}
		
		if(!kborgAnim.IsPlaying(GameConstants.K_BORG_TRANSFORMATION))
		{
			animStateBoss = GameConstants.K_BORG_STATE_RUN_2;
		}
	}
	
	/// <summary>
	/// Loops RUN2 except while the jump clip plays.
	/// </summary>
	private void run2()
	{
		if(kborgAnim.IsPlaying(GameConstants.K_BORG_JUMP))
		{
			return;
		}
		
		kborgAnim[GameConstants.K_BORG_RUN2].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_RUN_2 && !kborgAnim.IsPlaying(GameConstants.K_BORG_RUN2))
		{
			kborgAnim.Play(GameConstants.K_BORG_RUN2);
		}
	}
	
	private void idleRun()
	{
		kborgAnim[GameConstants.K_BORG_IDLE_NORMAL_RUN].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_IDLE_STATE && !kborgAnim.IsPlaying(GameConstants.K_BORG_IDLE_NORMAL_RUN) && !kborgAnim.IsPlaying(GameConstants.K_BORG_IDLE_NORMAL_RUN))
		{
			kborgAnim.Play(GameConstants.K_BORG_IDLE_NORMAL_RUN);
		}
	}
	
	/// <summary>
	/// TURN starts the turn clip and moves to IDLE_STATE_BACK; the run-back loop starts only after
	/// the turn clip ends.
	/// </summary>
	private void idleRunBack()
	{
		kborgAnim[GameConstants.K_BORG_TURN1].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		kborgAnim[GameConstants.K_BORG_IDLE_NORMAL_RUN_BACK].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_TURN  && !kborgAnim.IsPlaying(GameConstants.K_BORG_TURN1))
		{
			kborgAnim.Play(GameConstants.K_BORG_TURN1);
			animStateBoss = GameConstants.K_BORG_IDLE_STATE_BACK;
		}
		
		if(animStateBoss == GameConstants.K_BORG_IDLE_STATE_BACK  && !kborgAnim.IsPlaying(GameConstants.K_BORG_TURN1) && !kborgAnim.IsPlaying(GameConstants.K_BORG_IDLE_NORMAL_RUN_BACK))
		{
			kborgAnim.Play(GameConstants.K_BORG_IDLE_NORMAL_RUN_BACK);
		}
	}
	
	/// <summary>
	/// Starts the wheel-hit clip once per isHitWheel latch, however long the state lasts.
	/// </summary>
	private void hitWheelBack()
	{
		kborgAnim[GameConstants.K_BORG_HIT1_WHEEL].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_HIT_WHEEL && !isHitWheel)
		{
			kborgAnim.Play(GameConstants.K_BORG_HIT1_WHEEL);
			
			isHitWheel = true;
		}
	}
	
	/// <summary>
	/// The TURN2 clip starts only if a wheel hit preceded it. The state returns to idle as soon as
	/// TURN2 is not playing.
	/// </summary>
	private void turn2()
	{
		kborgAnim[GameConstants.K_BORG_TURN2].speed = GameConstants.K_BORG_IDLE_NORMAL_RUN_SPEED;
		
		if(animStateBoss == GameConstants.K_BORG_STATE_TURN2 && isHitWheel)
		{
			kborgAnim.Play(GameConstants.K_BORG_TURN2);
			isHitWheel = false;
		}
		
		if(animStateBoss == GameConstants.K_BORG_STATE_TURN2 && !kborgAnim.IsPlaying(GameConstants.K_BORG_TURN2))
		{
			animStateBoss = GameConstants.K_BORG_IDLE_STATE;
		}
	}
	
	/// <summary>
	/// Clones the scene's laser template. Outside shooter mode: no rotation, 4 s life, no extra
	/// scale. In shooter mode: yaw 270, 30 s life, +0.2 scale. Phases 2 and 3 raise the added scale
	/// to 1, and phase 2 also slows the bullet to speed 1.
	/// </summary>
	private void createBullet(float x, float y, float z)
	{
		Vector3 pos;
		Quaternion rot;

	    float timeLife = 0;
		float scaleKorg = 0;
		float speed = 5;
		
		// The template is located by name on every shot; GameObject.Find only returns active
		// objects, so the template must stay active in the scene.
		GameObject bulletCopy = GameObject.Find(GameConstants.OBJ_KBORG_LASER);
		
		pos.x = x;
		pos.y = y;
		pos.z = z;
		
		if(!engineScript.isStageShooter)
		{
			rot = Quaternion.Euler(0,0,0);
			timeLife = 4;
		}
		else
		{
			rot = Quaternion.Euler(0,270,0);
			timeLife = 30;
			scaleKorg = 0.2f;
		}
		
		if(bossStep == 2 || bossStep == 3)
		{
			scaleKorg = 1;
			
			if(bossStep == 2)
			{
				speed = 1;
			}
		}
		
		GameObject Temp_Bullet_Handler = Instantiate(bulletCopy, pos, rot);
		Temp_Bullet_Handler.GetComponent<LaserKborg>().speed = speed;
		Temp_Bullet_Handler.GetComponent<LaserKborg>().isShoot = true;
		Temp_Bullet_Handler.GetComponent<LaserKborg>().vectorTarget = targetToShoot;
		
		// Adds to the template's own scale rather than replacing it.
		Temp_Bullet_Handler.transform.localScale += new Vector3(scaleKorg,scaleKorg,scaleKorg);
		
		Destroy(Temp_Bullet_Handler, timeLife);
	}
	
	/// <summary>
	/// Spawns a 3-second explosion 1.5 units above the object found by OBJ_KBORG, turned to yaw
	/// 180.
	/// </summary>
	private void setExplosionObstacle()
	{
		Vector3 pos;
		Quaternion rot;
        	
		GameObject obstacleExplosion = GameObject.Find(GameConstants.OBJ_OBSTACLE_EXPLOSION);
		
		pos.x = GameObject.Find(GameConstants.OBJ_KBORG).transform.position.x;
		pos.y = GameObject.Find(GameConstants.OBJ_KBORG).transform.position.y + 1.5f;
		pos.z = GameObject.Find(GameConstants.OBJ_KBORG).transform.position.z;
		
		rot = Quaternion.Euler(0,180,0);
		
		GameObject objExplosion = Instantiate(obstacleExplosion, pos, rot);
		Destroy(objExplosion, 3);
	}
	
	/// <summary>
	/// Spawns three explosion clones at the same point above the OBJ_KBORG object, offset by incrZ
	/// in z and tilted by xrotation. Each gets ID 1 and lives 2 s. Both callers here pass 0, 0.
	/// </summary>
	private void generateExplosion(float xrotation, float incrZ)
	{
		Vector3 pos;
		Quaternion rot;
		
		for(int i=0;i<3;i++)
		{
        	
			GameObject explosion = GameObject.Find(GameConstants.OBJ_EXPLOSION_TYPE1);
		
			pos.x = GameObject.Find(GameConstants.OBJ_KBORG).transform.position.x;
			pos.y = GameObject.Find(GameConstants.OBJ_KBORG).transform.position.y + 1.5f;
			pos.z = GameObject.Find(GameConstants.OBJ_KBORG).transform.position.z + incrZ;
		
			rot = Quaternion.Euler(xrotation ,0,0);
		
			GameObject objExplosion = Instantiate(explosion, pos, rot);
			objExplosion.GetComponent<Explosion1>().ID = 1;
			Destroy(objExplosion, 2);
		}
	}
	
	/// <summary>
	/// Spawns a 1-second explosion at the boss's own position; called every 0.2 s during the wheel
	/// retreat.
	/// </summary>
	private void createFloorExplosion()
	{
		Vector3 pos;
		Quaternion rot;
        
		GameObject floorExplosion = GameObject.Find(GameConstants.OBJ_EXPLOSION_LASER_DRONE);
		
		pos.x = transform.position.x;
		pos.y = transform.position.y;
		pos.z = transform.position.z;
		
		rot = Quaternion.Euler(0,0,0);
		
		GameObject objExplosion = Instantiate(floorExplosion, pos, rot);
		Destroy(objExplosion, 1);
	}
	
	
	/// <summary>
	/// Obstacles touching the boss are destroyed with effects. Cannon bullets count only in the
	/// RUN_3 state: each counted hit lowers energyBossRun3 by one and switches to HIT_RUN_3. The
	/// sound and engine score are throttled to one per 0.5 s, but the full-score call runs on every
	/// counted hit.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
		
		if(other.gameObject.tag == GameConstants.OBSTACLE_TAG)
		{
			Destroy(other.gameObject);
			setExplosionObstacle();
			generateExplosion(0,0);
			engineScript.generateSoundEffect(GameConstants.SOUND_OBSTACLE_EXPL, 0.5f);
		}
		
		if(other.gameObject.tag == GameConstants.BULLET_CANNON_TAG)
		{
			if(animStateBoss == GameConstants.K_BORG_STATE_RUN_3)
			{
				animStateBoss = GameConstants.K_BORG_STATE_HIT_RUN_3;
				energyBossRun3--;
				
				if(timeKborgEffectHIT > 0.5f)
				{
					engineScript.generateSoundEffect(GameConstants.SOUND_ENEMY_HIT, 0.5f);
					GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(
						GameConstants.POINT_FOR_ENEMY_KBORG);
					timeKborgEffectHIT = 0;
				}
				
				
				GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_ENEMY_KBORG);
				
			}
		}
	}
	
	/// <summary>
	/// Repeats the obstacle handling for obstacles that stay overlapped, so obstacles already
	/// inside the trigger are destroyed as well.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == GameConstants.OBSTACLE_TAG)
		{
			Destroy(other.gameObject);
			setExplosionObstacle();
			generateExplosion(0,0);
			engineScript.generateSoundEffect(GameConstants.SOUND_OBSTACLE_EXPL, 0.5f);
		}
	}
}
