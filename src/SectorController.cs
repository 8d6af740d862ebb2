/*
 * Controls a hovering enemy that travels toward the dot, stops within 30 units to fire sweeping
 * laser bursts, and leaves after 20 seconds in range. Update chains animation, colour pulsing and
 * moveSector, which calls checkDotDistance while the engine is not hit. That method sets speed and
 * applies the steering case in idirection, which the trigger callbacks pick from obstacle, wall
 * and floor contacts. A click sends one of two discs at the sector; a disc hit records its
 * position on the stage, scores and removes it.
 */
using UnityEngine;

public class SectorController : MonoBehaviour {
	Animation sectorAnim;
	bool pingpong=false;
	Renderer rend;
	float timeChangeColor =0;
	public Material material;

	public int ID = 0;
	public bool isRotateMove=false;
	private float attackPositionX;
	private float attackPositionY;
	private float attackPositionZ;
	private int idirection=0;
	
	private float timeShootFrequency;
	private float timeShoot;
	private bool inShoot=false;
	private float laserDegreeY=0;
	private bool pingpongLaser=false;

	/// <summary>
	/// Set once a disc is launched at this sector so further clicks launch nothing at it; cleared
	/// when the disc hits or leaves.
	/// </summary>
	private bool isTargetDot=false;

	public float maxFrequencyShoot;
	
	GameObject tpivot = null;

	private float changingSpeedColor=.2f;

	public  float speed = -1.5f;
	private int tmpMove=1;
	private float laserDegree =25f;
	public bool goaway=false;	
	private float timeEnemyPresence=0;
	private float maxTimeEnemyPresence = 20;
	
	private IStage stage;
	
	void Start () {
		sectorAnim = GetComponent<Animation> ();
		attackPositionX = transform.position.x;
		attackPositionY = transform.position.y;
		maxFrequencyShoot = 3;
		timeEnemyPresence =0;
		goaway=false;
		stage=GameObject.Find("stage1").GetComponent<Stage1>();
		
	}
	
	private void shootLeser(){
		// With maxFrequencyShoot at 3, firing spells and pauses alternate about every 3 seconds,
		// with a bullet every 0.1 s during a spell.
		if (timeShoot > maxFrequencyShoot) {
						inShoot = !inShoot;
						timeShoot = 0;
				}
		timeShoot += Time.deltaTime;
		if (inShoot) {
						if (timeShootFrequency > 0.1f) {
								createBullet ();
								timeShootFrequency = 0;
						}
						timeShootFrequency += Time.deltaTime;
				}
	}


	private void createBullet(){
		GameObject fabrictObj, laserFabric;
		Vector3 position;
		Quaternion cRotation;
		
		
		fabrictObj = GameObject.Find(GameConstants.OBJ_LASER_DRONE);
		position.x = transform.position.x ;
		position.y = transform.position.y;
		position.z = transform.position.z ;
		cRotation = Quaternion.Euler (laserDegree, laserDegreeY, 0); 

		laserFabric = Instantiate(fabrictObj, position ,cRotation);
		laserFabric.GetComponent<LaserEnemy> ().isShoot = true;
		Destroy(laserFabric,4);

		// Pitch moves 1.5 degrees per bullet: from 25 it reaches 4 after 14 bullets and flips,
		// climbs to 26.5 and flips again, so it swings between 4 and 26.5. Yaw wanders up to one
		// degree per bullet without bound.
		if (!pingpongLaser) {
						laserDegree -= 1.5f;
						laserDegreeY = laserDegreeY - Random.Range (-1f, 1f);
						if (laserDegree <= 5)
								pingpongLaser = !pingpongLaser;
				} else {
						laserDegree += 1.5f;
						laserDegreeY = laserDegreeY + Random.Range (-1f, 1f);
						if (laserDegree > 25)
								pingpongLaser = !pingpongLaser;
				
				}
	}
	
	public void rotateSector(float rotationGAP){
		if (ID != 0) {
						
	                if (tpivot == null) {
	                        tpivot = GameObject.Find (GameConstants.OBJ_DOT);
	                }
                	// Orbits the dot's position about the world z axis by rotationGAP degrees;
                	// checkDotDistance passes 0.5 each frame when isRotateMove is set.
                	transform.RotateAround (tpivot.transform.position, Vector3.forward, rotationGAP);
		} // if ID
	} // rotateSector
	
	private void moveSector(){
		if (ID != 0) {
		        if (!GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().isHIT) {
					// A negative speed times Vector3.back moves the sector toward +z, 1.5 units
					// per frame at the default -1.5.
					transform.position+=Vector3.back *this.speed;
						checkDotDistance();
		        }
		        else {
		                transform.position+=Vector3.forward *this.speed;
		        }
		        // Sectors more than 30 units past the dot in z are removed.
		        if(transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z +30){
						Destroy(gameObject);
		        }
		} // if ID
	} // moveSector
	
	private void checkDotDistance(){
		float dist=Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position,transform.position);
		float gap=.3f;
		// Once goaway is set, full travel speed returns and the attack branch is skipped, so the
		// sector no longer stops or fires.
		if (goaway){
			speed=-1.5f;
		}
		else
      if(dist<30){
				timeEnemyPresence+=Time.deltaTime;

				if( isRotateMove){
						rotateSector(0.5f);
            		}
            		shootLeser();
                	speed=0;
           		// Together with case 0 this holds the sector within one 0.3 step of
           		// attackPositionY; cases 1 and 2 drift sideways and down, case 3 climbs 0.3 per
           		// frame.
           		if(transform.position.y>attackPositionY){
						transform.position=new Vector3(transform.position.x,transform.position.y-gap,transform.position.z);
           		 }
        		switch(idirection){

             		case 0:
                		if(transform.position.y<attackPositionY){
							transform.position=new Vector3(transform.position.x,transform.position.y+gap,transform.position.z);
                 		}
                		break;
             		case 1:
                		transform.position=new Vector3(transform.position.x-gap,transform.position.y-gap,transform.position.z);
                		break;
             		case 2:
                		transform.position=new Vector3(transform.position.x+gap,transform.position.y-gap,transform.position.z);
                		break;
             		case 3:
                		transform.position=new Vector3(transform.position.x,transform.position.y+gap,transform.position.z);
                		break;
         		}
     		}else if(!GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().isShowTutorialDrone1 && dist<40){
				speed=-.15f;
					}
			else if(dist>30)
				speed=-1.5f;

	} // checkDotDistance
	
	
	void Update () {
		animSector ();
				changeColor ();
				moveSector ();
				if (timeChangeColor > 5) {
						pingpong = !pingpong;
						timeChangeColor = 0;
				}
				timeChangeColor += Time.deltaTime;
		
		// timeEnemyPresence grows only within 30 units, so the 20-second limit counts time spent
		// in attack range.
		if (timeEnemyPresence > maxTimeEnemyPresence)
						goaway = true;

	} // Update
	
	private void animSector(){
		if (!sectorAnim.IsPlaying(GameConstants.SECTOR_MOVE_LOOP)) {
			sectorAnim [GameConstants.SECTOR_MOVE_LOOP].speed = GameConstants.SECTOR_MOVE_LOOP_SPEED ;
				sectorAnim.Play (GameConstants.SECTOR_MOVE_LOOP);
				}
			}
			
	private void changeColor(){
				if (!pingpong) {

						// Each frame closes a Time.deltaTime * 0.2 fraction of the gap, so over
						// one 5-second pingpong phase the colour gets only about 63 percent of the
						// way to the target.
						material.SetColor ("_Color", Color.Lerp (material.GetColor ("_Color"),
			                                       new Color (1f, 0.19f, 0f,0f ),
			                                       Time.deltaTime * changingSpeedColor));
						
				} else {
						material.SetColor ("_Color", Color.Lerp (material.GetColor ("_Color"),
			                                       new Color (8f, 9.19f, 9f,5.5f ),
			                                       Time.deltaTime * changingSpeedColor));
				}
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag == GameConstants.OBSTACLE_TAG || 
		    other.gameObject.tag == GameConstants.OBSTACLE1_TAG || 
		    other.gameObject.tag == GameConstants.OBSTACLE2_TAG) {
			// Each obstacle contact steps to the next of cases 1, 2, 3, wrapping back to 1;
			// OnTriggerStay repeats this every physics step while overlapping.
			if(tmpMove==1)tmpMove=2;
			else if(tmpMove==2)tmpMove=3;
			else if(tmpMove==3)tmpMove=1;
				
			idirection=tmpMove;
		}
		
		if (other.gameObject.tag == GameConstants.DISC_TAG) {
			other.gameObject.GetComponent<DiscLeftController>().returnMarker=true;
			// The position is recorded and explosions spawned before the 1000-unit drop, so both
			// use the spot where the disc hit, while Destroy waits one second.
			stage.setLastEnemyPosition(transform.position.x,transform.position.y,transform.position.z);
			isTargetDot=false;
			
			
			generateExplosion ();
			transform.position=new Vector3(transform.position.x,transform.position.y -1000,transform.position.z);
			
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(GameConstants.POINT_FOR_ENEMY_TYPE1);
			GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_ENEMY_TYPE1);
		
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_ENEMY_EXPLODE_1,.5f);
			if(GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT)!=null)
				GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().enemyDestroyed++;
			Destroy(gameObject,1);

		}
		
	}
	
	private void generateExplosion(){
		for(int i=0;i<3;i++){
			GameObject expGObject,instantExplosion;
			Vector3 position;
			Quaternion cRotation;
			expGObject=GameObject.Find(GameConstants.OBJ_EXPLOSION_TYPE1);
			position.x=transform.position.x;
			position.y=transform.position.y;
			position.z=transform.position.z;
			cRotation=Quaternion.Euler(90, 0,0 ); 
			instantExplosion=Instantiate(expGObject,position,cRotation);
			instantExplosion.GetComponent<Explosion1>().ID=1;
			Destroy (instantExplosion, 2);		
		}
		
	}
	
	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == GameConstants.OBSTACLE_TAG || 
		    other.gameObject.tag == GameConstants.OBSTACLE1_TAG || 
		    other.gameObject.tag == GameConstants.OBSTACLE2_TAG) {
			if(tmpMove==1)tmpMove=2;
			else if(tmpMove==2)tmpMove=3;
			else if(tmpMove==3)tmpMove=1;
			
			idirection=tmpMove;
		}
		// Wall and floor checks run after the obstacle cycle and override it, with the floor
		// winning over either wall.
		if (other.gameObject.tag == GameConstants.WALL_LEFT_TAG)
			idirection=1;
		if (other.gameObject.tag == GameConstants.WALL_RIGHT_TAG)
			idirection=2;
		if (other.gameObject.tag == GameConstants.FLOOR_TAG)
			idirection=3;
		
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == GameConstants.OBSTACLE_TAG || 
		    other.gameObject.tag == GameConstants.OBSTACLE1_TAG || 
		    other.gameObject.tag == GameConstants.OBSTACLE2_TAG) 	
			idirection=0;
		if (other.gameObject.tag == GameConstants.DISC_TAG)
			isTargetDot=false;
	}
	
	
	void OnMouseDown(){ // событие на нажатия мыши 

			// Clicks count only while the dot's spinner is active and the shield counter image
			// still has fill left.
			if(!GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().isSpinnerActive || GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<UnityEngine.UI.Image>().fillAmount <= 0)
		     		return;
		        
			// The left disc is used first and the right only when the left is already out; if both
			// are launched nothing happens. Each launch sets the target, plays the matching dot
			// animation and drains the energy bar and shield counter.
			if(!isTargetDot){
				if(!GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<DiscLeftController>().isLaunch){
					GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<DiscLeftController>().isLaunch=true;
					GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<DiscLeftController>().target = transform;
					isTargetDot=true;
					GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().animationState=GameConstants.DOT_STATE_LAUNCH_DISC_LEFT;

					GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().energyStatus(GameConstants.DECR_ENERGY_LAUNCH_DISC);
					GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<EnergyDisc>().setDecrementEnergy();
					
				}else if(!GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<DiscLeftController>().isLaunch){
					GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<DiscLeftController>().isLaunch=true;
					GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<DiscLeftController>().target = transform;
					GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().animationState=GameConstants.DOT_STATE_LAUNCH_DISC_RIGHT;
					isTargetDot=true;
					GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().energyStatus(GameConstants.DECR_ENERGY_LAUNCH_DISC);
					GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<EnergyDisc>().setDecrementEnergy();
				}

		        } // if isTargetDot
		} // OnMouseDown	
} // class SectorController 
