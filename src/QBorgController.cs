/*
 * Drives a boss fight: Update, unless the engine reports a hit, moves the boss and then plays the
 * clip for animationState. Moving runs checkDotDistance, which keeps the boss near the player,
 * lets sword hits drain qborgEnergyStepAttack while it taunts, and calls attackPatternBoss. That
 * method reads a timer and stateEnergyBoss to pick the next animationState, so the clip chosen
 * during movement plays in the same frame. Each time health runs out, stateEnergyBoss moves on:
 * from 0 to 1, then into a self-destruct sequence that ends the section. Spawn helpers clone named
 * scene objects for explosions, ground walls and lasers.
 */
using UnityEngine;

public class QBorgController : MonoBehaviour {

	//stateEnergyBoss
	//0 - first
	//1 - megaray
	//2 - self destroy
	//3 - destroyed
	//4 - completed

	//animationState
	//0 - idle
	//1 - stomper
	//3 - start charge
	//4 - charge
	//5 - start startmegaray
	//6 - megaray
	//7 - touunt
	//8 - hit animation
	public int                       animationState = 0;
	/// <summary>
	/// Until this is true, Update neither moves nor animates the boss, which Start leaves 1000
	/// units below its placed height.
	/// </summary>
	public bool                      activateBoss = false;
	private Animation                qborgAnim;
	private EngineController         engineScript;
	private DotController            dotScript;
	private TEnergyBar               energyBar;
	/// <summary>
	/// The placed position is recorded in Start, but only the height is used, to lift the boss back
	/// whenever the player is 40 or more units away.
	/// </summary>
	private float                    startPosX, startPosY, startPosZ;
	/// <summary>
	/// Advances 0, 1, 2, 3, 4 inside attackPatternBoss, each step set off by health reaching zero
	/// or by the flash finishing; no block handles 4, so it is the last.
	/// </summary>
	public int                       stateEnergyBoss = 0;                                   
	/// <summary>
	/// Seconds into the current attack window; it resets after 12 s in phase 0 and after 30 s in
	/// phase 1, and it only advances while attackPatternBoss runs.
	/// </summary>
	private float                    timePatternAttack = 0;
	/// <summary>
	/// This is a per-frame step multiplied by Vector3.back and not scaled by deltaTime, so negative
	/// values move the boss towards +z and positive values towards -z.
	/// </summary>
	private float                    speed = -1.5f;
	/// <summary>
	/// Step of the three-clip stomp: 1 plays the first clip, 2 and 3 wait for the previous clip to
	/// end before playing the next, and 4 waits for the last clip and returns to 1.
	/// </summary>
	private int                      stompState = 1;
	public bool                      callRenforcement = false;
	/// <summary>
	/// Counts completed attack windows; reaching 2 in phase 0, or 1 in phase 1, lets the next taunt
	/// start.
	/// </summary>
	private int                      stompCounter = 0;
	public Texture[]                 textures;
	public Material                  material;
	/// <summary>
	/// Health for the current phase; each sword hit removes 5, so 300 takes 60 hits and the 250 of
	/// phase 1 takes 50.
	/// </summary>
	private float                    qborgEnergyStepAttack = 300.0f;
	/// <summary>
	/// While true, the boss walks up to the player instead of holding its distance, and sword hits
	/// can land.
	/// </summary>
	private bool                     isTount = false;
	/// <summary>
	/// incrRotateY sways the yaw to either side of rotateY, the yaw recorded in Start; pingpong
	/// tells which way the sway is currently moving.
	/// </summary>
	private bool                     pingpong = false;
	private float                    incrRotateY = 0;
	private float                    rotateY;
	private bool                     pingpongLaser = false;
	private float                    laserDegree = 15.0f;
	/// <summary>
	/// Timers fed by Time.deltaTime: laser spacing and voice spacing during the ray, and explosion
	/// spacing during self-destruct.
	/// </summary>
	private float                    timeShootFrequency = 0;
	/// <summary>
	/// Limits the approach voice line to once per phase; it is reset when a phase or a taunt window
	/// ends.
	/// </summary>
	private bool                     qborTalk = false;
	private float                    timeTalkFrequency = 0;
	private float                    timeFrequencyExplosionBoss = 0;
	private TMegaFlash               _megaflash;
	/// <summary>
	/// Makes the final explosion sound play on the first full-flash frame only.
	/// </summary>
	private bool                     isEsplode = false;

	/// <summary>
	/// Each component is found by a fixed object name, so every named object must exist when this
	/// runs; a failed Find returns null and the GetComponent call on it throws.
	/// </summary>
	void Start () {
		
		qborgAnim = (Animation)GetComponent<Animation>();
		engineScript = (EngineController)GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
		startPosX = transform.position.x;
		startPosY = transform.position.y;
		startPosZ = transform.position.z;
		// The boss starts hidden 1000 units down; checkDotDistance restores startPosY once the
		// player is 40 or more units away.
		transform.position = new Vector3(transform.position.x, transform.position.y - 1000.0f, transform.position.z);                            
		material.mainTexture = textures[GameConstants.QBORG_TEXT_FACE_NORMAL]; 
		dotScript = (DotController)GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>();
		// Base yaw for the phase-1 sway; the sway adds an offset to this value instead of adding
		// up rotation.
		rotateY = transform.rotation.eulerAngles.y;
		energyBar = (TEnergyBar)GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>();     
		_megaflash = (TMegaFlash)GameObject.Find(GameConstants.OBJ_IMG_FLASH).GetComponent<TMegaFlash>();        	
	}
	
	void Update () {
	
		// While the engine reports a hit, the whole boss freezes, timers included, since they only
		// advance inside these calls.
		if(engineScript.isHIT){
			return;
		}
	
		if(activateBoss){
			moveQborg();
			animationBoss();
		}
	}
	
	//Manage Pattern attack
	private void attackPatternBoss(){

		//Attack first state
		if(stateEnergyBoss == 0){

			//If energy = 0 start next round
			if(qborgEnergyStepAttack <= 0){

				// Sets animationState from timePatternAttack and stateEnergyBoss. The phase blocks
				// are separate ifs, so a phase set here also runs later in the same call unless a
				// return comes first.
				speed = speed + 2.0f;   

				//Detect enemy position
				float distance = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, transform.position);

				// checkDotDistance calls this every frame once health is gone, so speed grows by 2
				// per frame: -1.5, 0.5, 2.5, 4.5 and so on. This drives the boss along -z until it
				// is over 1000 units away.
				if(distance > 1000.0f){
					// Phase 1 setup: new health, rage face, idle state, and the starting speed
					// again, so the boss comes back towards the player.
					stateEnergyBoss = 1;
					speed = -1.5f;    
					material.mainTexture = textures[GameConstants.QBORG_TEXT_FACE_RAGE];
					qborgEnergyStepAttack = 250.0f; 
					animationState = GameConstants.QBORG_STATE_IDLE;  
					isTount = false;  
					qborTalk = false;     
				}
				// Returning here keeps the timed pattern below from running while the boss pulls
				// away.
				return;
			}
		
			// At the end of a 12-second window a taunt or hit is cleared back to idle. The counter
			// is zeroed before the increment, so it resumes at 1, and callRenforcement ends up
			// true only in that case.
			if(timePatternAttack > 12){
			
				if(animationState == GameConstants.QBORG_STATE_TOUNT || animationState == GameConstants.QBORG_STATE_HIT){
					animationState = GameConstants.QBORG_STATE_IDLE;
					material.mainTexture = textures[GameConstants.QBORG_TEXT_FACE_NORMAL];
					callRenforcement = false;
					isTount = false;
					stompCounter = 0;
					callRenforcement = true;
					qborTalk = false;
				}
			
				timePatternAttack = 0;
				stompCounter++;
			}
		
		
			// Taunt and hit are left alone here, so they last until the window ends. Example:
			// windows one and two stomp from 5 to 12 s and raise the counter to 2, so window three
			// taunts from its start through to 12 s.
			if(animationState != GameConstants.QBORG_STATE_TOUNT && animationState!= GameConstants.QBORG_STATE_HIT){
		
				if(timePatternAttack > 5 && timePatternAttack < 12){
					animationState = GameConstants.QBORG_STATE_STOMP;
					callRenforcement = false;				
				}else{
					
					if(stompCounter >= 2){	
						stompCounter = 0;						
						animationState = GameConstants.QBORG_STATE_TOUNT;
						material.mainTexture = textures[GameConstants.QBORG_TEXT_FACE_TOUNT];
						callRenforcement = false;
						isTount = true;
					}else{
						animationState = GameConstants.QBORG_STATE_IDLE;
					}
				}
			}
		
			timePatternAttack = timePatternAttack + Time.deltaTime;
		}
	
	
		////////////// Second state of energy ///////////////////
	
		if(stateEnergyBoss == 1){            
			
			//If energy = 0 start next round
			if(qborgEnergyStepAttack <= 0){
				// Runs once, because it sets state 2 and returns. animationState 9 matches no case
				// in animationBoss, so no clip is started, and the flash that gates the next state
				// begins.
				speed = speed + 2.0f;                
				stateEnergyBoss = 2;
				engineScript.generateVoiceEffect(GameConstants.VOICE_QBORG_ERROR, 0.5f); 
				material.mainTexture = textures[GameConstants.QBORG_TEXT_FACE_TOUNT];                
				animationState = 9;  
				isTount = false; 
				qborTalk = false;    
				_megaflash.activateFlash = true;          
				return;
			}            
			
			// At the end of each 30-second window callRenforcement is raised, unlike phase 0,
			// where it is raised only after a taunt.
			if(timePatternAttack > 30){    
                
				if(animationState == GameConstants.QBORG_STATE_TOUNT || animationState == GameConstants.QBORG_STATE_HIT){
					animationState = GameConstants.QBORG_STATE_IDLE;
					material.mainTexture = textures[GameConstants.QBORG_TEXT_FACE_RAGE];
					isTount = false;
					stompCounter = 0;
					qborTalk = false;
				}
				
				timePatternAttack = 0;
				stompCounter++;
				callRenforcement = true;
			}
			
			
			if(animationState != GameConstants.QBORG_STATE_TOUNT && animationState!= GameConstants.QBORG_STATE_HIT){
				// Phase 1 window: 5 to 10 s charge with a fast sway, 10 to 20 s mega ray with a
				// slow sway, 20 to 25 s stomp, and 25 to 30 s taunt when the counter allows; the
				// first 5 s keep whatever state was left.
				if(timePatternAttack > 5 && timePatternAttack < 20){   
                    
					if(timePatternAttack > 5 && timePatternAttack < 10){                        					
                        
						callRenforcement = false;
                        // Only the start state is requested here; bossCharge moves it on to the
                        // loop state, and this guard stops it being pushed back.
                        if(animationState != GameConstants.QBORG_STATE_CHARGE){
                            animationState = GameConstants.QBORG_STATE_STARTCHARGE;
                        }                                                                      
                        
                        // The sway steps 0.5 degrees per frame: from 0 it climbs to 6.5, flips,
                        // then falls to -6.5, swinging the yaw between rotateY - 6.5 and rotateY +
                        // 6.5.
                        if(!pingpong){
							incrRotateY = incrRotateY + 0.5f;
							if(incrRotateY > 6){
								pingpong = true;
							}
						}else{
							incrRotateY = incrRotateY - 0.5f;
							if(incrRotateY < -6){
								pingpong = false;
							}
						}
                        // Pitch and roll are kept and the yaw is rebuilt from the fixed base, so
                        // the sway cannot drift.
                        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, rotateY + incrRotateY, transform.rotation.eulerAngles.z);
                    
                    }
                    
                    if(timePatternAttack > 10 && timePatternAttack < 20){                            
                        if(animationState != GameConstants.QBORG_STATE_MEGARAY){
                            animationState = GameConstants.QBORG_STATE_STARTMEGARAY;
                        }
						// The same sway at 0.1 per frame while the ray fires; createLaser reads
						// the current yaw, so the beam sweeps with it.
						if(!pingpong){
							incrRotateY = incrRotateY + 0.1f;
							if(incrRotateY > 6){
								pingpong = true;
							}
						}else{
							incrRotateY = incrRotateY - 0.1f;
							if(incrRotateY < -6){
								pingpong = false;
							}
						}
						transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, rotateY + incrRotateY, transform.rotation.eulerAngles.z);
                    }
            	
				}else{
				
					if(timePatternAttack > 20 && timePatternAttack < 30 && animationState != GameConstants.QBORG_STATE_TOUNT && animationState!= GameConstants.QBORG_STATE_HIT){

						if(timePatternAttack > 20 && timePatternAttack < 25){
							animationState = GameConstants.QBORG_STATE_STOMP;  
							callRenforcement = false;             
						}else{
							// A window with the counter at 0 ends idle and raises the counter to
							// 1, so the next window taunts here. The -1 set when taunting is
							// replaced by 0 and then 1 when the window ends.
							if(stompCounter >= 1){	
								stompCounter = -1;							
								animationState = GameConstants.QBORG_STATE_TOUNT;
								material.mainTexture = textures[GameConstants.QBORG_TEXT_FACE_TOUNT];
								callRenforcement = false;
								isTount = true;
							}else{
								animationState = GameConstants.QBORG_STATE_IDLE;
							}
						}
					}
				}
			}
			timePatternAttack = timePatternAttack + Time.deltaTime;         
		}  
        
        
        /////////////////////////////// self destroy state  //////////////////////////////////
        if(stateEnergyBoss == 2){                        
            // Runs every frame while health stays at zero: the boss creeps at 0.1, spins, and
            // spawns an explosion every 0.2 s.
            speed = 0.1f;
            energyBar.setEnergyStatusStop();
			engineScript.destroyAllObstacles();
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x + 0.05f, transform.rotation.eulerAngles.y + 1.5f, transform.rotation.eulerAngles.z - 0.05f);
			if(timeFrequencyExplosionBoss > 0.20f){
				setExplosionObstacle();
				timeFrequencyExplosionBoss = 0;
			}
			// Once the flash covers the screen, the boss drops 1000 units out of view.
			if(_megaflash.isFullFlash){
				transform.position = new Vector3(transform.position.x, transform.position.y - 1000.0f, transform.position.z);
				if(!isEsplode){
					engineScript.generateSoundEffect(GameConstants.SOUND_BOSS_EXP, 0.5f);
					isEsplode = true;
				}
			}			
			timeFrequencyExplosionBoss = timeFrequencyExplosionBoss + Time.deltaTime;
			// When the flash finishes, state 3 is set with no return, so its block below runs in
			// this same call.
			if(!_megaflash.activateFlash){
				stateEnergyBoss = 3;
				speed = 0;
			}
		}
		
		
		
		// Runs once, as it sets state 4: it stops the player, marks the section ended, and sets
		// the achievement flag.
		if(stateEnergyBoss == 3){
			energyBar.setEnergyStatusStop();
			dotScript.animationState = GameConstants.DOT_STATE_STOP_RUN;
			dotScript.isEndSection = true;
			engineScript.isEndSection = true;
			stateEnergyBoss = 4;
			GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().session1Complete = true;
		}  
	}
	
	private void animationBoss(){
	
		// Start and loop states share a handler, which moves the start state on into the loop;
		// values 2 and 9 have no case and leave the current clip as it is.
		switch(animationState){
			case 0:
				bossIdle();
				break;
			case 1:
				bossStomper();
				break;
			case 3:
				bossCharge();
				break;
			case 4:
				bossCharge();
				break;
			case 5:
				bossMegaRay();
				break;
			case 6:
				bossMegaRay();
				break;
			case 7:
				bossTount();
				break;
			case 8:
				bossHitAnimation();
				break;
		}
	}
	
	/// <summary>
	/// The move comes first, then the distance check, which may change speed for the next frame's
	/// move.
	/// </summary>
	private void moveQborg(){
		transform.position = transform.position + (Vector3.back * speed);
		checkDotDistance();
	}
	
	private void bossCharge(){
	
		// While charging, the charge clip restarts whenever neither clip is playing. Each restart
		// spawns explosions offset +3 on z and pitched 90 degrees, plus a sound.
		qborgAnim[GameConstants.QBORG_STARTCHARGE].speed = GameConstants.QBORG_CHARGE_SPEED;
		qborgAnim[GameConstants.QBORG_CHARGE].speed = GameConstants.QBORG_CHARGE_SPEED;
	
		if(animationState == GameConstants.QBORG_STATE_STARTCHARGE && !qborgAnim.IsPlaying(GameConstants.QBORG_STARTCHARGE)){
		
			qborgAnim.Play(GameConstants.QBORG_STARTCHARGE);
			// Switching to the loop state right after Play works because the check below waits for
			// the start clip to finish.
			animationState = GameConstants.QBORG_STATE_CHARGE;
		}
	
		if(animationState == GameConstants.QBORG_STATE_CHARGE && !qborgAnim.IsPlaying(GameConstants.QBORG_STARTCHARGE) && !qborgAnim.IsPlaying(GameConstants.QBORG_CHARGE)){		
			qborgAnim.Play(GameConstants.QBORG_CHARGE);
			generateExplosion(90, 3);
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_CHARGE, 0.2f);
		}
	}
	
	private void bossMegaRay(){
		
		qborgAnim[GameConstants.QBORG_STARTMEGARAY].speed = GameConstants.QBORG_CHARGE_SPEED;
		qborgAnim[GameConstants.QBORG_MEGARAY].speed = GameConstants.QBORG_CHARGE_SPEED;
		
		if(animationState == GameConstants.QBORG_STATE_STARTMEGARAY && !qborgAnim.IsPlaying(GameConstants.QBORG_STARTMEGARAY)){    
            
			// The megaray voice plays on entering the ray; during the loop it repeats only when
			// the clip restarts and at least 1.5 s have passed.
			qborgAnim.Play(GameConstants.QBORG_STARTMEGARAY);        	
        	animationState = GameConstants.QBORG_STATE_MEGARAY;
            engineScript.generateVoiceEffect(GameConstants.VOICE_QBORG_MEGARAY, 0.5f);       
        }
        
        
		if(animationState == GameConstants.QBORG_STATE_MEGARAY && !qborgAnim.IsPlaying(GameConstants.QBORG_STARTMEGARAY)){
			
			if(!qborgAnim.IsPlaying(GameConstants.QBORG_MEGARAY)){	
				
				qborgAnim.Play(GameConstants.QBORG_MEGARAY);
				
				if(timeTalkFrequency > 1.5f){
					engineScript.generateVoiceEffect(GameConstants.VOICE_QBORG_MEGARAY, 0.5f);
					timeTalkFrequency = 0;
				}
			}
	
			// At 60 fps a frame lasts about 0.0167 s, above the 0.01 s threshold, so after the
			// first frame a laser and sound spawn every frame; at 120 fps they spawn every second
			// frame.
			if(timeShootFrequency > 0.01f){
				createLaser();
				timeShootFrequency = 0;
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_LASER_BEAM, 0.1f);
			}
			timeShootFrequency = timeShootFrequency + Time.deltaTime;     
			timeTalkFrequency = timeTalkFrequency + Time.deltaTime;                       
		}
	}
	
	private void bossIdle(){
		
		if(animationState == GameConstants.QBORG_STATE_STOMP){
			return;
		}
		
		qborgAnim[GameConstants.QBORG_IDLE].speed = GameConstants.QBORD_IDLE_SPEED;
		
		// Restarts the idle clip whenever it ends, and resets stompState so the next stomp begins
		// from its first clip.
		if(animationState == GameConstants.QBORG_STATE_IDLE && !qborgAnim.IsPlaying(GameConstants.QBORG_IDLE) && !qborgAnim.IsPlaying(GameConstants.QBORG_IDLE)){
			qborgAnim.Play(GameConstants.QBORG_IDLE);
			stompState = 1;
		}
    }
	
	private void bossTount(){
		
		if(animationState == GameConstants.QBORG_STATE_STOMP){
			return;
		}
		
		qborgAnim[GameConstants.QBORG_TOUNT].speed = GameConstants.QBORD_IDLE_SPEED;
		
		// Same restart pattern as idle, for the taunt clip, and the stomp sequence is likewise
		// reset.
		if(animationState == GameConstants.QBORG_STATE_TOUNT && !qborgAnim.IsPlaying(GameConstants.QBORG_TOUNT) && !qborgAnim.IsPlaying(GameConstants.QBORG_TOUNT)){
			qborgAnim.Play(GameConstants.QBORG_TOUNT);
			stompState = 1;
		}
    }
    
    private void bossHitAnimation(){
	        
		qborgAnim[GameConstants.QBORG_HIT].speed = GameConstants.QBORG_HIT_SPEED;
 
		// Once the hit clip ends, the boss goes back to taunting, which keeps it open to further
		// hits until the window ends.
		if(animationState == GameConstants.QBORG_STATE_HIT && !qborgAnim.IsPlaying(GameConstants.QBORG_HIT)){
			qborgAnim.Play(GameConstants.QBORG_HIT);
		}
		
		if(!qborgAnim.IsPlaying(GameConstants.QBORG_HIT)){
	        animationState = GameConstants.QBORG_STATE_TOUNT;			
		}
    }
    
    //Manage Sword attack
    private void bossHitSword(){

        // Called each frame that the taunting boss stands within 10 units; no hit counts while the
        // player is mid-jump or tackling, or while the engine reports a hit. A hit needs the sword
        // active and the player in one of two run states; otherwise the boss just keeps taunting.
        if(dotScript.animationState != GameConstants.DOT_STATE_JUMP_MIDDLE && dotScript.animationState != GameConstants.DOT_STATE_TAKLE){
        
            if(!engineScript.isHIT){
            
                if(dotScript.isSwordActive){
                    if(dotScript.animationState == GameConstants.DOT_STATE_RUN_SWORD || dotScript.animationState == GameConstants.DOT_STATE_RUN_LOOP_COVER){
                                               
                        GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_SWORD_SLICE, 0.2f);
                        
                        //Generate randomize hit animation
                        switch(Random.Range(0, 2)){
                            // Random.Range with ints excludes the upper bound, so this picks 0 or
                            // 1 with equal chance.
                            case 0:
                                dotScript.animationState = GameConstants.DOT_STATE_HIT_SWORD_1;
                                break;
                            case 1:
                                dotScript.animationState = GameConstants.DOT_STATE_HIT_SWORD_2;
                                break;
                        }
                        
                        GameObject.Find(GameConstants.OBJ_ENERGY_SWORD).GetComponent<EnergySword>().setDecrementEnergySword();
                        // Each hit costs 5 health, widens the camera view to 50, and adds score.
                        animationState = GameConstants.QBORG_STATE_HIT;
                        CameraController.instance.fieldView = 50;
                        qborgEnergyStepAttack = qborgEnergyStepAttack - 5.0f;
                        
                        engineScript.generateVoiceEffect(GameConstants.VOICE_QBORG_HIT, 0.5f);
                        
						//Generate score
						GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(GameConstants.POINT_FOR_ENEMY_QBORG);
						
						//Generate fullscore
						GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_ENEMY_QBORG);
						
                    }else{
                        animationState = GameConstants.QBORG_STATE_TOUNT; 
                    }
                }else{
                    animationState = GameConstants.QBORG_STATE_TOUNT; 
                }
            }
        }       
    }
    
    //STOMPER STATE PATTERN ATTACK
    
	private void bossStomper(){
        
        //If taunt(not attack) no stomper pattern
        if(animationState == GameConstants.QBORG_STATE_TOUNT || animationState == GameConstants.QBORG_STATE_HIT){
           return;
        }  
        
		// Each stage waits for the previous clip to end before playing the next; the second and
		// third stomps each spawn explosions and one wall.
		if(stompState == 1){
			qborgAnim[GameConstants.QBORG_STOMP1].speed = GameConstants.QBORG_STOMPER_SPEED;
			qborgAnim.Play(GameConstants.QBORG_STOMP1);
			stompState = 2;
		}
		
		if(stompState == 2 && !qborgAnim.IsPlaying(GameConstants.QBORG_STOMP1)){
			qborgAnim[GameConstants.QBORG_STOMP2].speed = GameConstants.QBORG_STOMPER_SPEED;
			qborgAnim.Play(GameConstants.QBORG_STOMP2);
			stompState = 3;
			
			generateExplosion(0, 0);
			
			// Random.Range(0, 4) gives 0 to 3: a wall centred, a wall 2 units to +x, a wall 2
			// units to -x, or a jump wall turned 90 degrees.
			int choice = Random.Range(0, 4);
			switch(choice){
				case 0:
					generateWallAttack(transform.position.x, transform.position.y, transform.position.z, false);
					break;
					
				case 1:
					generateWallAttack(transform.position.x + 2, transform.position.y, transform.position.z, false);
					break;
					
				case 2:
					generateWallAttack(transform.position.x - 2, transform.position.y, transform.position.z, false);
					break;
				
				case 3:
					generateWallAttack(transform.position.x, transform.position.y, transform.position.z, true);
					break;
			}			
			engineScript.generateSoundEffect(GameConstants.SOUND_STOMP, 0.5f);
		}
		
		// The quake is set off on every frame of the stomp, and a second time per frame during
		// stage 3.
		CameraController.instance.cameraEarthQuake();

		if(stompState == 3){
			if(!qborgAnim.IsPlaying(GameConstants.QBORG_STOMP2)){
				qborgAnim[GameConstants.QBORG_STOMP3].speed = GameConstants.QBORG_STOMPER_SPEED;
				qborgAnim.Play(GameConstants.QBORG_STOMP3);
				stompState = 4;				
                
                generateExplosion(0, 0);
				
				int choice = Random.Range(0, 4);
				switch(choice){
					case 0:
						generateWallAttack(transform.position.x, transform.position.y, transform.position.z, false);
						break;
						
					case 1:
						generateWallAttack(transform.position.x + 2, transform.position.y, transform.position.z, false);
						break;
						
					case 2:
						generateWallAttack(transform.position.x - 2, transform.position.y, transform.position.z, false);
						break;
					
					case 3:
						generateWallAttack(transform.position.x, transform.position.y, transform.position.z, true);
						break;
				}			
				engineScript.generateSoundEffect(GameConstants.SOUND_STOMP, 0.5f);
			}
			
			CameraController.instance.cameraEarthQuake();
		}
		
		// Back to stage 1, so the next frame starts a new stomp if the state still asks for one.
		if(stompState == 4 && !qborgAnim.IsPlaying(GameConstants.QBORG_STOMP3)){
			stompState = 1;
		}
	}
	
	private void checkDotDistance(){
        
        // With no health left, the distance logic is skipped, so phase changes and the
        // self-destruct run wherever the boss is.
        if(qborgEnergyStepAttack <= 0){
            attackPatternBoss();
            return;
        }
        
		float distance = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, transform.position);
		
		// Within 40 units the boss engages. When not taunting it holds near 39 units: under 39 it
		// moves along -z at 1 per frame, otherwise it stops. When taunting it clears the walls and
		// moves along +z until within 10 units, where sword hits are checked.
		if(distance < 40.0f){
			
			if(!qborTalk){
                if(stateEnergyBoss == 0){
					engineScript.generateVoiceEffect(GameConstants.VOICE_QBORG_DELETE_PROGRAM, 0.8f);					
				}
				
				if(stateEnergyBoss == 1){
					engineScript.generateVoiceEffect(GameConstants.VOICE_QBORG_DESTROY, 0.8f);
				}				
				qborTalk = true;
			}
			
			if(!isTount){
				if(distance < 39.0f){					
					speed = 1.0f;
				}else{
					speed = 0;
				}
			}else{
				destroyAllWall();
                
				if(distance > 10.0f){
					speed = -1.0f;
				}else{
					speed = 0;
                    bossHitSword();
				}
			}			
			attackPatternBoss();
		}else{           			
			// Beyond 40 units the boss is only lifted to its start height; the attack pattern and
			// its timer pause, while speed is left unchanged, so the boss keeps travelling.
			transform.position = new Vector3(transform.position.x, startPosY, transform.position.z);			
		}
	}
	
	private void OnTriggerEnter(Collider other){
		// Any obstacle the boss touches is destroyed with explosion effects and a sound;
		// OnTriggerStay repeats this for obstacles still inside the trigger.
		if(other.gameObject.tag == GameConstants.OBSTACLE_TAG){
			Destroy(other.gameObject);
            setExplosionObstacle();
            generateExplosion(0, 0);
			engineScript.generateSoundEffect(GameConstants.SOUND_OBSTACLE_EXPL, 0.5f);
		}
	}
	
	private void OnTriggerStay(Collider other){
		if(other.gameObject.tag == GameConstants.OBSTACLE_TAG){
			Destroy(other.gameObject);
            setExplosionObstacle();
            generateExplosion(0, 0);
			engineScript.generateSoundEffect(GameConstants.SOUND_OBSTACLE_EXPL, 0.5f);
		}
	}
	
    private void setExplosionObstacle(){
	
		// Clones the named explosion object 1.5 units above the object named OBJ_QBORG, and
		// destroys the clone after 3 s; the template itself is never moved or destroyed.
		GameObject obj = GameObject.Find(GameConstants.OBJ_OBSTACLE_EXPLOSION);
		Vector3 objPos;

		objPos.x = GameObject.Find(GameConstants.OBJ_QBORG).transform.position.x;              
		objPos.y = GameObject.Find(GameConstants.OBJ_QBORG).transform.position.y + 1.5f;                
		objPos.z = GameObject.Find(GameConstants.OBJ_QBORG).transform.position.z; 

		Quaternion objRotation = Quaternion.Euler(0,180,0);
		GameObject objExplosion = Instantiate(obj, objPos, objRotation);
		Destroy(objExplosion, 3.0f);
	}
    
    private void generateExplosion(float xrotation, float incrZ){
        
        GameObject obj = GameObject.Find(GameConstants.OBJ_EXPLOSION_TYPE1);
        Vector3 objPos;
        
        // The three clones share one position and rotation; each gets ID 1 and is destroyed after
        // 2 s.
        for(int i = 0; i < 3; i++){
            
            objPos.x = GameObject.Find(GameConstants.OBJ_QBORG).transform.position.x;              
		    objPos.y = GameObject.Find(GameConstants.OBJ_QBORG).transform.position.y + 1.5f;                
		    objPos.z = GameObject.Find(GameConstants.OBJ_QBORG).transform.position.z + incrZ; 

		    Quaternion objRotation = Quaternion.Euler(xrotation,0,0);
		    GameObject objExplosion = Instantiate(obj, objPos, objRotation);
            objExplosion.GetComponent<Explosion1>().ID = 1;
		    Destroy(objExplosion, 2.0f);
        }
    }
	
	private void generateWallAttack(float x, float y, float z, bool jump){
		
		GameObject obj = GameObject.Find(GameConstants.OBJ_QBORG_WALL_ATTACK);
		Vector3 objPos;
		
		objPos.x = x;              
		objPos.y = y;                
		objPos.z = z;
		
		Quaternion objRotation;
		
		if(!jump){
			objRotation = Quaternion.Euler(0, 180, 0);
		}else{
			objRotation = Quaternion.Euler(0, 90, 0);
		}
		
		GameObject objExplosion = Instantiate(obj, objPos, objRotation);
		
		QBorgWallAttack objScript = (QBorgWallAttack)objExplosion.GetComponent<QBorgWallAttack>();
		// Clones get ID 1, and destroyAllWall removes only walls whose ID is not 0, so a wall with
		// ID 0 outlasts it.
		objScript.ID = 1;
		objScript.jumpwall = jump;
	}
	
	private void createLaser(){
		
		if(!pingpongLaser){
			laserDegree = laserDegree - 0.5f;
			if(laserDegree <= 11){
				pingpongLaser = !pingpongLaser;
			}
		}else{
			laserDegree = laserDegree + 0.5f;
			if(laserDegree > 16){
				pingpongLaser = !pingpongLaser;
			}
		}
		
		GameObject obj = GameObject.Find(GameConstants.OBJ_LASER_BYTER);
		Vector3 objPos;
		
		objPos.x = transform.position.x;              
		objPos.y = transform.position.y + 2;                
		objPos.z = transform.position.z;

		// The beam spawns 2 units above the boss, pitched 2 degrees, with a yaw 90 less than the
		// boss's, so the phase-1 sway sweeps it sideways.
		Quaternion objRotation = Quaternion.Euler(2, transform.rotation.eulerAngles.y - 90, 0);
		GameObject objExplosion = Instantiate(obj, objPos, objRotation);
		objExplosion.GetComponent<LaserByter>().isShoot = true;
		objExplosion.transform.localScale = new Vector3(1.5f, objExplosion.transform.localScale.y, 2);
	}
	
	//Destroy all wall
	private void destroyAllWall(){
		// Called every frame while the taunting boss is within 40 units; null entries are skipped.
		GameObject[] walls;
		walls = GameObject.FindGameObjectsWithTag(GameConstants.QBORG_WALL_TAG);
		
		foreach(GameObject wall in walls){
        
            if(wall != null){
                QBorgWallAttack wallScript = (QBorgWallAttack)wall.GetComponent<QBorgWallAttack>();
                if(wallScript.ID != 0){
                    Destroy(wall); 
                }
            }

		}		
	}
	
	void OnMouseDown () {
	}
	
}
