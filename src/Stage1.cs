/*
 * Runs a scrolling stage: it moves floor and wall segments backward and recycles them, and spawns
 * obstacles, enemies, orbs and power-ups by cloning template objects found by name in the scene.
 * Update does nothing, so all scrolling and spawning happen only when other code calls the public
 * methods. The timed generators add Time.deltaTime on each call, so their intervals are measured
 * in seconds only if they are called once per frame. generateEnemy raises a flag that
 * isEnemyPresent later clears, dropping a shield and an orb at the recorded last-enemy position
 * once no enemy is left. Start must run first, because it captures the recycle positions and the
 * DotController and EngineController references used later.
 */
using UnityEngine;

public class Stage1 : MonoBehaviour, IStage {
	/// <summary>
	/// moveStage walks all three arrays with floor's index, so wallLeft and wallRight must hold at
	/// least as many entries as floor. The last entry of each array sets its recycle position.
	/// </summary>
	public GameObject[] floor;
	public GameObject[] wallLeft;
	public GameObject[] wallRight;
	/// <summary>
	/// Recycle targets, read once in Start from the last segment of each array. moveStage moves a
	/// segment here when its floorController raises isReposition.
	/// </summary>
	private float repositionObject_floor_x;
	private float repositionObject_floor_y;
	private float repositionObject_floor_z;
	private float repositionObject_wallLeft_x;
	private float repositionObject_wallLeft_y;
	private float repositionObject_wallLeft_z;
	private float repositionObject_wallRight_x;
	private float repositionObject_wallRight_y;
	private float repositionObject_wallRight_z;
	/// <summary>
	/// respawObstacle counts seconds since the last obstacle. _frequency is the interval in force,
	/// and 0 means generateOstacles has not set it yet.
	/// </summary>
	private float respawObstacle;
	private float _frequency;
	/// <summary>
	/// Each timed spawner has a seconds counter, a direction flag and a lateral offset. Together
	/// they make the spawn point step left and right between about -3 and 3 around the stage's x.
	/// </summary>
	private float timeCountGenerationOrb;
	private float timeCountGenerationSpinner;
	private bool pingpongOrb;
	private bool pingPongSpinner;
	private float orb_x;
	private float spinner_x;

	private bool pingPongShield;
	private float shield_x;
	private float timeCountGenerationShieldPowerUp;
	/// <summary>
	/// Spawn intervals in seconds. A spawner fires only once its counter is strictly greater than
	/// its interval.
	/// </summary>
	public float timeGenerationOrb = 0.2f;
	public float timegenerationSpinner = 5;
	public float timeGenerationShield = 12;

	private bool pingPongSword;
	private float sword_x;
	private float timeCountGenerationSwordPowerUp;
	public float timeGenerationSword = 15;
	
	private bool pingPongCannon;
	private float cannonPowerUp_x;
	private float timeCountGenerationCannonUp;
	public float timeGenerationCannon = 4;

	private DotController dotController;
	private EngineController engineScript;

	/// <summary>
	/// Set true by generateEnemy and cleared by isEnemyPresent, so the enemy drop happens at most
	/// once per wave. isGoAway holds the goaway value of the last Sector or Byter object that
	/// isEnemyPresent examined.
	/// </summary>
	private bool generatePowerUpFromEnemy;
	private bool isGoAway;

	/// <summary>
	/// Drop point for the shield and orb that isEnemyPresent spawns once a wave is cleared; written
	/// only through setLastEnemyPosition.
	/// </summary>
	public float tmpLastEnemyPositionX;
	public float tmpLastEnemyPositionY;
	public float tmpLastEnemyPositionZ;
	
	/// <summary>
	/// -1 leaves obstacle choice to the caller. Steps 0, 1 and 2 make createObstacle_type1 pick
	/// random corridors from fixed ranges instead.
	/// </summary>
	private int tutorialStep = -1;

	// Use this for initialization
	void Start () {
		// Each array must be non-empty, because an index of Length-1 on an empty array throws.
		// Each recycle point is the position the last segment has at startup.
		repositionObject_floor_x = floor[floor.Length-1].transform.position.x;
		repositionObject_floor_y = floor[floor.Length-1].transform.position.y;
		repositionObject_floor_z = floor[floor.Length-1].transform.position.z;
		repositionObject_wallLeft_x = wallLeft[wallLeft.Length-1].transform.position.x;
		repositionObject_wallLeft_y = wallLeft[wallLeft.Length-1].transform.position.y;
		repositionObject_wallLeft_z = wallLeft[wallLeft.Length-1].transform.position.z;
		repositionObject_wallRight_x = wallRight[wallRight.Length-1].transform.position.x;
		repositionObject_wallRight_y = wallRight[wallRight.Length-1].transform.position.y;
		repositionObject_wallRight_z = wallRight[wallRight.Length-1].transform.position.z;
		 
		_frequency = 0;
		// GameObject.Find returns null when no active object has that name, and GetComponent would
		// then throw. Both objects must therefore exist before this stage starts.
		dotController = GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController> ();
		engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();

	}
	
	public void moveTopY(float cordY){
		// Adds cordY to the top object's y and keeps its x and z. The object is looked up by name
		// four times on every call.
		GameObject.Find (GameConstants.OBJ_STAGE_TOP).transform.position = new Vector3 (GameObject.Find (GameConstants.OBJ_STAGE_TOP).transform.position.x, GameObject.Find (GameConstants.OBJ_STAGE_TOP).transform.position.y+cordY, GameObject.Find (GameConstants.OBJ_STAGE_TOP).transform.position.z);
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Swaps the segment at index. The old object is moved 1000 units down so it drops out of the
	/// corridor, and item takes its exact place. Example: old at (0, 2, 50) goes to (0, -998, 50)
	/// and item is placed at (0, 2, 50). The old object is not destroyed here.
	/// </summary>
	public void setNewStageWallLeft(int index,GameObject item){
		float x = wallLeft [index].transform.position.x;
		float y = wallLeft [index].transform.position.y;
		float z = wallLeft [index].transform.position.z;

		// The position must be read before the slot is overwritten, or the old segment's
		// coordinates would be lost.
		wallLeft [index].transform.position = new Vector3 (x, y-1000, z);

		wallLeft [index] = item;
		wallLeft[index].transform.position = new Vector3 (x, y, z);
		
	}
	
	/// <summary>
	/// Same swap as setNewStageWallLeft, applied to the right wall array.
	/// </summary>
	public void setNewStageWallRight(int index,GameObject item){
		float x = wallRight [index].transform.position.x;
		float y = wallRight [index].transform.position.y;
		float z = wallRight [index].transform.position.z;
		wallRight [index].transform.position = new Vector3 (x, y-1000, z);
		wallRight [index] = item;
		wallRight[index].transform.position = new Vector3 (x, y, z);
		
	}
	
	/// <summary>
	/// Same swap as setNewStageWallLeft, applied to the floor array.
	/// </summary>
	public void setNewStageFloor(int index,GameObject item){
		float x = floor [index].transform.position.x;
		float y = floor [index].transform.position.y;
		float z = floor [index].transform.position.z;
		floor [index].transform.position = new Vector3 (x,y-1000,z);      
		floor [index] = item;
		floor[index].transform.position = new Vector3 (x,y,z);      
	}
	
	/// <summary>
	/// Until the counter passes timeGenerationCannon, each call only adds deltaTime and returns. On
	/// the call that passes it, the offset takes a random 0.5 to 3 step in the current direction,
	/// the counter resets to 0, and a clone is placed at the new offset. Example: the offset is 2.5
	/// and moving right, and a step of 1.2 gives 3.7. That is above 3, so the direction flips, the
	/// clone still spawns at +3.7, and the next step goes left.
	/// </summary>
	public void generateCannonMotoPowerUp(){
		if (timeCountGenerationCannonUp > timeGenerationCannon) {
			if (!pingPongCannon){
				cannonPowerUp_x += Random.Range(0.5f,3);
			}else{
				cannonPowerUp_x -= Random.Range(0.5f,3);
			}       
			timeCountGenerationCannonUp = 0;
			// && binds tighter than ||, so this reads (offset > 3 while moving right) or (offset <
			// -3 while moving left). Because the check runs after the step, the offset can
			// overshoot by up to one step, so its reach is about ±6.
			if (cannonPowerUp_x > 3 && !pingPongCannon || cannonPowerUp_x < -3  && pingPongCannon){
				pingPongCannon = !pingPongCannon;

			}
		}else{
			timeCountGenerationCannonUp += Time.deltaTime;
			return;
		}
		
		Vector3 aPosition;  
		Quaternion aRotation;       
		
		
		// The template found by name stays where it is; only the clone is placed. Setting ID to 1
		// marks the clone, and the destroy and presence checks in this class act only on objects
		// whose ID is nonzero.
		GameObject  cannonPowerUp = GameObject.Find (GameConstants.OBJ_CANNON_MOTO_POWER_UP);
		
		
		aPosition.x = transform.position.x+cannonPowerUp_x ;
		aPosition.y = transform.position.y;
		aPosition.z = transform.position.z;
		aRotation = Quaternion.Euler (0, 0, 0);
		GameObject anObjNew = Instantiate (cannonPowerUp, aPosition, aRotation);
		
		CannonMotoPowerUp stageControllerScript = anObjNew.GetComponent<CannonMotoPowerUp>();
		stageControllerScript.ID = 1;
	}
	
		/// <summary>
		/// Same timer-and-step pattern as generateCannonMotoPowerUp, using the sword counter,
		/// offset and timeGenerationSword, and cloning the saber power-up template.
		/// </summary>
		public void generateSwordPowerUp(){
		if (timeCountGenerationSwordPowerUp > timeGenerationSword) {
			if (!pingPongSword){
				sword_x += Random.Range(0.5f,3);
			}else{
				sword_x -= Random.Range(0.5f,3);
			}       
			timeCountGenerationSwordPowerUp = 0;
			if (sword_x > 3 && !pingPongSword || sword_x < -3  && pingPongSword){
				pingPongSword = !pingPongSword;

			}
		}else{
			timeCountGenerationSwordPowerUp += Time.deltaTime;
			return;
		}
		
		Vector3 aPosition;  
		Quaternion aRotation;       
		
		GameObject  btPowerUp = GameObject.Find (GameConstants.OBJ_SABER_POWER_UP);
		
		aPosition.x = transform.position.x+sword_x ;
		aPosition.y = transform.position.y;
		aPosition.z = transform.position.z;
		aRotation = Quaternion.Euler (0, 0, 0);
		GameObject anObjNew = Instantiate (btPowerUp, aPosition, aRotation);
		
		swordPowerUp stageControllerScript = anObjNew.GetComponent<swordPowerUp>();
		stageControllerScript.ID = 1;
		
	}	

	/// <summary>
	/// Spawns an orb at once at the given point with no timer. It is marked isShooterMode and not
	/// isFromEnemy, which is where it differs from generateOrbFromEnemy.
	/// </summary>
	public void generateOrbFromEnemyShooterMode(float x,float y, float z){
		Vector3 aPosition;        
		Quaternion aRotation;       
		
		GameObject  Orb = GameObject.Find (GameConstants.OBJ_ORB);

		aPosition.x =  x;
		aPosition.y =  y;
		aPosition.z =  z;
		aRotation = Quaternion.Euler (0, 0, 0);
		GameObject anObjNew = Instantiate (Orb, aPosition, aRotation);
		
		OrbController stageControllerScript = anObjNew.GetComponent<OrbController>();
		stageControllerScript.ID = 1;
		stageControllerScript.isFromEnemy = false;
		stageControllerScript.isShooterMode = true;
		
	}

	/// <summary>
	/// Spawns an orb at once at the given point and marks it isFromEnemy. isEnemyPresent calls this
	/// with the recorded last-enemy position.
	/// </summary>
	public void generateOrbFromEnemy(float x,float y, float z){
		Vector3 aPosition;        
		Quaternion aRotation;       
		
		GameObject  Orb = GameObject.Find (GameConstants.OBJ_ORB);
		
		aPosition.x =  x;
		aPosition.y =  y;
		aPosition.z =  z;
		aRotation = Quaternion.Euler (0, 0, 0);
		GameObject anObjNew = Instantiate (Orb, aPosition, aRotation);
		
		OrbController stageControllerScript = anObjNew.GetComponent<OrbController>();
		stageControllerScript.ID = 1;
		stageControllerScript.isFromEnemy = true;
		
	}
	
	/// <summary>
	/// Spawns a shield power-up at once at the given point and marks it isFromEnemy. isEnemyPresent
	/// uses this for the drop after a wave is cleared.
	/// </summary>
	public void generateShieldPowerUpFromEnemy(float x,float y, float z){
		Vector3 aPosition;        
		Quaternion aRotation;       
		
		GameObject  btPowerUp = GameObject.Find (GameConstants.OBJ_SHIELD_POWER_UP);
		
		aPosition.x = x ;
		aPosition.y = y;
		aPosition.z = z;
		aRotation = Quaternion.Euler (0, 0, 0);
		
		GameObject anObjNew = Instantiate (btPowerUp, aPosition, aRotation);
		
		ShieldPowerUpController stageControllerScript = anObjNew.GetComponent<ShieldPowerUpController>();
		stageControllerScript.ID = 1;	
		stageControllerScript.isFromEnemy = true;

	}	

	/// <summary>
	/// Stores the point where isEnemyPresent will drop items once no enemy is left. It has to be
	/// called before that check to give a meaningful position.
	/// </summary>
	public void setLastEnemyPosition(float x, float y, float z){
		tmpLastEnemyPositionX = x;
		tmpLastEnemyPositionY = y;
		tmpLastEnemyPositionZ = z;
		
	}

	/// <summary>
	/// Same timer-and-step pattern as generateCannonMotoPowerUp, using the shield counter, offset
	/// and timeGenerationShield.
	/// </summary>
	public void generateShieldPowerUp(){
		if (timeCountGenerationShieldPowerUp > timeGenerationShield) {
			if (!pingPongShield){
				shield_x += Random.Range(0.5f,3);
			}else{
				shield_x -= Random.Range(0.5f,3);
			}       
			timeCountGenerationShieldPowerUp = 0;
			if (shield_x > 3 && !pingPongShield || shield_x < -3  && pingPongShield){
				pingPongShield = !pingPongShield;
								
			}
		}else{
			timeCountGenerationShieldPowerUp += Time.deltaTime;
			return;
		}
		
		Vector3 aPosition;  
		Quaternion aRotation;       
		
		GameObject  btPowerUp = GameObject.Find (GameConstants.OBJ_SHIELD_POWER_UP);
		
		aPosition.x = transform.position.x+shield_x ;
		aPosition.y = transform.position.y;
		aPosition.z = transform.position.z;
		aRotation = Quaternion.Euler (0, 0, 0);
		GameObject anObjNew = Instantiate (btPowerUp, aPosition, aRotation);
		
		ShieldPowerUpController stageControllerScript = anObjNew.GetComponent<ShieldPowerUpController>();
		stageControllerScript.ID = 1;
		
	}

	/// <summary>
	/// Same timer-and-step pattern as generateCannonMotoPowerUp, using the spinner counter and
	/// offset.
	/// </summary>
	public void generateWeaponSpinner(){
		if (timeCountGenerationSpinner > timegenerationSpinner) {
			if (!pingPongSpinner){
				spinner_x += Random.Range(0.5f,3);
			}else{
				spinner_x -= Random.Range(0.5f,3);
			}       
			timeCountGenerationSpinner = 0;
			if (spinner_x > 3 && !pingPongSpinner || spinner_x < -3  && pingPongSpinner){
				pingPongSpinner = !pingPongSpinner;
				
			}
		}else{
			timeCountGenerationSpinner += Time.deltaTime;
			return;
		}
		
		Vector3 aPosition;  
		Quaternion aRotation;       
		
		GameObject  spinnerPowerUp = GameObject.Find (GameConstants.OBJ_SPINNER_POWER_UP);
		
		aPosition.x = transform.position.x+spinner_x ;
		aPosition.y = transform.position.y;
		aPosition.z = transform.position.z;
		// The spinner clone is turned 270 degrees about x; every other spawner here uses zero
		// rotation.
		aRotation = Quaternion.Euler(270, 0, 0);

		GameObject anObjNew = Instantiate (spinnerPowerUp, aPosition, aRotation);
		
		DiscSpinnerPowerUP stageControllerScript = anObjNew.GetComponent<DiscSpinnerPowerUP>();
		stageControllerScript.ID = 1;
		
	}

	/// <summary>
	/// Returns -1 when no tutorial step is set; see createObstacle_type1 for what steps 0 to 2 do.
	/// </summary>
	public int getTutorialStep(){
		return tutorialStep;
	}
	
	public void setTutorialStep(int valueStep){
		tutorialStep = valueStep;
	}

	/// <summary>
	/// Covers the four enemy tags that generateEnemy can produce. Each object with a nonzero ID is
	/// queued for destruction one second later, and objects with ID 0 are left in place.
	/// </summary>
	public void destroyAllEnemy(){
		
		GameObject[] objList = GameObject.FindGameObjectsWithTag (GameConstants.SECTOR_TAG);
		foreach (GameObject go in objList) {
			if (go != null){
				SectorController _local = go.GetComponent<SectorController>();
				if (_local.ID != 0){
					Destroy(go,1);
				}
			}
		}
		
		GameObject[] objList_1 = GameObject.FindGameObjectsWithTag (GameConstants.BYTER_TAG);
		foreach (GameObject go_1 in objList_1) {
			if (go_1 != null){
				ByterController _local = go_1.GetComponent<ByterController>();
				if (_local.ID != 0){
					Destroy(go_1,1);
				}
			}
		}
		
		GameObject[] objList_2 = GameObject.FindGameObjectsWithTag (GameConstants.FALCHION_TAG);
		foreach (GameObject go_2 in objList_2) {
			if (go_2 != null){
				FalchionController _local = go_2.GetComponent<FalchionController>();
				if (_local.ID != 0){
					Destroy(go_2,1);
				}
			}
		}
		
		GameObject[] objList_4 = GameObject.FindGameObjectsWithTag (GameConstants.RWBOT_TAG);
		foreach (GameObject go_4 in objList_4) {
			if (go_4 != null){
				RWbot _local = go_4.GetComponent<RWbot>();
				if (_local.ID != 0){
					Destroy(go_4,1);
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike destroyAllEnemy, there is no delay: matching obstacles are removed at the end of the
	/// current frame. Objects with ID 0 are kept.
	/// </summary>
	public void destroyAllObstacles(){
		GameObject[] objList = GameObject.FindGameObjectsWithTag (GameConstants.OBSTACLE_TAG);
		foreach (GameObject go in objList) {
			if (go != null){
				ObstacleController _local = go.GetComponent<ObstacleController>();
				if (_local.ID !=  0){
					Destroy(go);
				}
			}
		}
	}
	
	/// <summary>
	/// Only type 3 (RWbot) and type 4 (Falchion) are checked, which matches the numbering in
	/// generateEnemy. Any other type, including 1 and 2, returns false.
	/// </summary>
	public bool isEnemyPresentByType(int type){
		bool aBool = false;

		if (type == 3){
			GameObject[] objList = GameObject.FindGameObjectsWithTag (GameConstants.RWBOT_TAG);
			foreach (GameObject go in objList) {
				if (go != null){
					RWbot _local = go.GetComponent<RWbot>();
					if (_local.ID != 0){
						aBool = true;
					}
				}
			}			
		}
		
		if (type == 4){
			GameObject[] objList = GameObject.FindGameObjectsWithTag (GameConstants.FALCHION_TAG);
			foreach (GameObject go in objList) {
				if (go != null){
					FalchionController _local = go.GetComponent<FalchionController>();
					if (_local.ID != 0){
						aBool = true;
					}
				}
			}		
		}
		
		
		return aBool;
	}
	
	
	/// <summary>
	/// Returns true while any of the four enemy kinds has an object with a nonzero ID. It also
	/// handles the end-of-wave drop as a side effect.
	/// </summary>
	public bool isEnemyPresent(){
		
		bool aBool = false;
		
		GameObject[] objList = GameObject.FindGameObjectsWithTag (GameConstants.SECTOR_TAG);
		foreach (GameObject go in objList) {
			if (go != null){
				SectorController _local = go.GetComponent<SectorController>();
				if (_local.ID != 0){
					aBool = true;
				}
				// isGoAway is overwritten on each Sector visited and then again on each Byter, so
				// it ends up holding the last one seen. If neither kind exists, it keeps its value
				// from earlier calls.
				isGoAway = _local.goaway;
			}
		}
		
		GameObject[] objList_1 = GameObject.FindGameObjectsWithTag (GameConstants.BYTER_TAG);
		foreach (GameObject go_1 in objList_1) {
			if (go_1 != null){
				ByterController _local = go_1.GetComponent<ByterController>();
				if (_local.ID != 0){
					aBool = true;
				}
				isGoAway = _local.goaway;
			}
		}
		
		GameObject[] objList_2 = GameObject.FindGameObjectsWithTag (GameConstants.RWBOT_TAG);
		foreach (GameObject go_2 in objList_2) {
			if (go_2 != null){
				RWbot _local = go_2.GetComponent<RWbot>();
				if (_local.ID != 0){
					aBool = true;
				}
			}
		}		

		GameObject[] objList_3 = GameObject.FindGameObjectsWithTag (GameConstants.FALCHION_TAG);
		foreach (GameObject go_3 in objList_3) {
			if (go_3 != null){
				FalchionController _local = go_3.GetComponent<FalchionController>();
				if (_local.ID != 0){
					aBool = true;
				}
			}
		}		
		
		// If the last enemies were leaving and the engine reports a hit, the drop for this wave is
		// cancelled.
		if (isGoAway && engineScript.isHIT){
			generatePowerUpFromEnemy = false;
		}
		
		
		// The first call that finds no enemy while the flag is still set clears the flag, so later
		// calls never drop twice. The shield is skipped while the player's shield is active or the
		// engine is hit. The orb is skipped only when the engine is hit.
		if (!aBool && generatePowerUpFromEnemy){
			generatePowerUpFromEnemy = false;
			if (!isGoAway){
				if (!dotController.isShieldActive && !engineScript.isHIT){
					generateShieldPowerUpFromEnemy(tmpLastEnemyPositionX,tmpLastEnemyPositionY,tmpLastEnemyPositionZ);
				}
				if (!engineScript.isHIT){
					generateOrbFromEnemy(tmpLastEnemyPositionX,tmpLastEnemyPositionY,tmpLastEnemyPositionZ);
				}
			}
		}
		
		return aBool;
	}

	/// <summary>
	/// Same timer-and-step pattern as the power-up spawners, but the step is only 0.5 to 1, so orbs
	/// form a finer zigzag. The default interval is 0.2 s.
	/// </summary>
	public void generateOrb(){
		if (timeCountGenerationOrb > timeGenerationOrb) {
			if (!pingpongOrb){
				orb_x += Random.Range(0.5f,1);
			}else{
				orb_x -= Random.Range(0.5f,1);
			}       
			timeCountGenerationOrb = 0;
			if (orb_x > 3 && !pingpongOrb || orb_x < -3  && pingpongOrb){
				pingpongOrb = !pingpongOrb;
				
			}
		}else{
			timeCountGenerationOrb += Time.deltaTime;
			return;
		}
		
		Vector3 aPosition;  
		Quaternion aRotation;       
		
		GameObject  Orb = GameObject.Find (GameConstants.OBJ_ORB);

		aPosition.x = transform.position.x+orb_x ;
		aPosition.y = transform.position.y;
		aPosition.z = transform.position.z;
		aRotation = Quaternion.Euler (0, 0, 0);
		GameObject anObjNew = Instantiate (Orb, aPosition, aRotation);
		
		OrbController stageControllerScript = anObjNew.GetComponent<OrbController>();
		stageControllerScript.ID = 1;
		
	}

	/// <summary>
	/// enemyType picks the template: 1 Sector, 2 Byten, 3 RWbot, 4 Falchion. Other values leave the
	/// Sector template selected, but no branch below matches them, so nothing spawns. The drop flag
	/// is set before the loop.
	/// </summary>
	public void generateEnemy(int enemyType,int numberEnemy){
		Vector3 aPosition;        
		Quaternion aRotation;       
		
		GameObject  anObj = GameObject.Find (GameConstants.OBJ_SECTOR);

		aPosition.x = transform.position.x;
		aPosition.y = transform.position.y;
		aPosition.z = transform.position.z;
		
		generatePowerUpFromEnemy = true;
		
		switch(enemyType){
			case 1:
				anObj = GameObject.Find (GameConstants.OBJ_SECTOR);
				break;
			case 2:
				anObj = GameObject.Find (GameConstants.OBJ_BYTEN);
				break;
			case 3:
				anObj = GameObject.Find (GameConstants.OBJ_RWBOT);
				break;
			case 4:
				anObj = GameObject.Find (GameConstants.OBJ_FALCHION);
				break;
		}
		
		// Byten x offsets start at -1 and rise by 1 per enemy, so three Bytens sit near -1, 0 and
		// +1 before their ±2 jitter.
		float incrementaPosizioneByte = (-1);
		
		for (int i=0; i<numberEnemy; i++){
			
				aRotation = Quaternion.Euler (0, 0, 0);

			if (enemyType == 1){//SECTORE
				// Sectors spawn 90 to 99 units ahead of the stage in z, 2 to 3 units above it, and
				// within ±2 in x.
				aPosition.z = transform.position.z + 100  - (Random.Range(1f,10f));
				aPosition.y = transform.position.y + 1 +  Random.Range(1f,2f);
				aPosition.x = transform.position.x  - Random.Range (-2f, 2f);
				GameObject anObjNew = Instantiate(anObj,aPosition,aRotation);
				SectorController stageControllerScript = anObjNew.GetComponent<SectorController>();
				stageControllerScript.ID = 1;
				stageControllerScript.speed = -1.5f;
				stageControllerScript.isRotateMove = true;
				
			}
			
			if (enemyType == 2){//BYTEN
				
				aPosition.z = transform.position.z + 100 - Random.Range(1f,10f);
				aPosition.y = transform.position.y +1+  Random.Range(1f,2f);
				aPosition.x = transform.position.x + incrementaPosizioneByte - Random.Range (-2f, 2f);
			
				GameObject anObjNew = Instantiate(anObj,aPosition,aRotation);
				ByterController stageControllerScript = anObjNew.GetComponent<ByterController>();
				stageControllerScript.ID = 1;
				stageControllerScript.speed = -1.5f;
				stageControllerScript.isRotateMove = true;
				stageControllerScript.rotGAP=Random.Range(5f,10f);
				incrementaPosizioneByte++;

			}
			
			if (enemyType == 3){//RWBOT					

				if (!engineScript.isStageShooter){
					
					// Subtracting a negative random value places the RWbot ahead of the dot in z,
					// at the dot's height, within ±1 in x.
					aPosition.z = GameObject.Find (GameConstants.OBJ_DOT).transform.position.z  - Random.Range (-100f, -150f);
					aPosition.y = GameObject.Find (GameConstants.OBJ_DOT).transform.position.y;
					aPosition.x = GameObject.Find (GameConstants.OBJ_DOT).transform.position.x  + Random.Range (-1f, 1f);

				}else{
					aPosition.z = GameObject.Find (GameConstants.OBJ_DOT).transform.position.z - Random.Range (-100f, -250f);
					aPosition.y = GameObject.Find (GameConstants.OBJ_DOT).transform.position.y;
					aPosition.x = GameObject.Find (GameConstants.OBJ_DOT).transform.position.x - 230;
					
				}
				GameObject anObjNew = Instantiate(anObj,aPosition,aRotation);
				if (engineScript.isStageShooter){
					anObjNew.transform.localScale += new Vector3(300,300,300);
				}
				RWbot stageControllerScript = anObjNew.GetComponent<RWbot>();
				stageControllerScript.ID = 1;
				stageControllerScript.speed = 0.15f;
			
			}
			
			if (enemyType == 4){//FALCHION
				int aType = 0;
				float speedFalchion = 0;
				bool destroyFalchion = false;
				if (!engineScript.isStageShooter){
					
					// Runner mode: rotated 270 about y, 8 to 11 above the dot, moveType 0, speed
					// 1.5 to 2.5. These clones are destroyed after 10 to 15 s.
					aRotation = Quaternion.Euler (0, 270, 0);
				
					aPosition.z = GameObject.Find (GameConstants.OBJ_DOT).transform.position.z - Random.Range (-100f, -150f);
					aPosition.y = GameObject.Find (GameConstants.OBJ_DOT).transform.position.y +Random.Range(8f,11f);
					aPosition.x = GameObject.Find (GameConstants.OBJ_DOT).transform.position.x  + Random.Range (-5f, 5f);					
					aType = 0;
					speedFalchion = Random.Range(1.5f,2.5f);
					destroyFalchion = true;
				}else{
					
					// Shooter mode: 100 to 150 to the right of the dot, moveType 1, speed 0.2.
					// These clones get no timed destruction.
					aRotation = Quaternion.Euler (0, 0, 0);
					
					aPosition.z = GameObject.Find (GameConstants.OBJ_DOT).transform.position.z + 4+Random.Range(-5f,5f);
					aPosition.y = GameObject.Find (GameConstants.OBJ_DOT).transform.position.y +Random.Range(3f,6f);
					aPosition.x = GameObject.Find (GameConstants.OBJ_DOT).transform.position.x + Random.Range(100f,150f);					
					aType = 1;
					speedFalchion = 0.2f;
					destroyFalchion = false;
				}
				GameObject anObjNew = Instantiate(anObj,aPosition,aRotation);
				FalchionController stageControllerScript = anObjNew.GetComponent<FalchionController>();
				stageControllerScript.ID = 1;				
				stageControllerScript.moveType = aType;
				stageControllerScript.speed = speedFalchion;
				if (destroyFalchion){
					Destroy(anObjNew,Random.Range(10f,15f));                    
				}
			}
			

		}
	}
	
	/// <summary>
	/// Each call moves every floor, left wall and right wall segment back by speed along z; speed
	/// is not scaled by deltaTime here. When the floor segment's floorController raises
	/// isReposition, the whole triple at that index jumps to the recycle points and the flag is
	/// cleared.
	/// </summary>
	public void moveStage(float speed){
		
		for (int i=0; i<floor.Length; i++){
			floor[i].transform.position += Vector3.back*speed;
			wallLeft[i].transform.position += Vector3.back*speed;
			wallRight[i].transform.position += Vector3.back*speed;
			floorController _local = floor[i].GetComponent<floorController>();
			if (_local.isReposition){
				floor[i].transform.position = new Vector3(repositionObject_floor_x, repositionObject_floor_y, repositionObject_floor_z);
				wallLeft[i].transform.position = new Vector3(repositionObject_wallLeft_x, repositionObject_wallLeft_y, repositionObject_wallLeft_z);
				wallRight[i].transform.position = new Vector3(repositionObject_wallRight_x, repositionObject_wallRight_y, repositionObject_wallRight_z);
				_local.isReposition = false;
			}
		}
	}

	/// <summary>
	/// The first call adopts frequency. After each spawn, the latest frequency argument takes over,
	/// so a new value only applies after the next obstacle. Example: called with 2 and then with 1,
	/// the first obstacle comes after more than 2 s and later ones after more than 1 s. A frequency
	/// of 0 leaves _frequency at 0, so nearly every call spawns.
	/// </summary>
	public void generateOstacles(float frequency, int corridorPosition){
		if (_frequency == 0){
			_frequency = frequency;
		}
		
		if (respawObstacle > _frequency){
			createObstacle_type1(corridorPosition);
			respawObstacle = 0;
			_frequency = frequency;
		}
		respawObstacle += Time.deltaTime;
	}
	
	/// <summary>
	/// Builds one obstacle from a corridor code. Codes 0 to 5 are dodge obstacles, 6 to 8
	/// middle-jump obstacles and 9 to 10 tackle obstacles. Any other code keeps OBSTACLE1 at the
	/// stage's x as a dodge obstacle.
	/// </summary>
	private void createObstacle_type1(int corridorPosition){
		bool aIsObstacleJump = false;
		bool aIsObstacleTakle = false;
		int aObstacleType = GameConstants.OBSTACLE_TYPE_DODGE;
		
		Vector3 cordinate;
		Quaternion rotation;
		GameObject _local = GameObject.Find (GameConstants.OBJ_OBSTACLE1);

		Debug.Log ("Creazione position = "+corridorPosition);
		cordinate.x = transform.position.x;
		cordinate.y = transform.position.y;

		// The integer Random.Range excludes its max, so step 0 gives codes 0 to 4, step 1 gives 6
		// or 7, and step 2 gives 9 or 10. Codes 5 and 8 never occur during the tutorial.
		if (tutorialStep != -1){
			if (tutorialStep == 0){
				corridorPosition = Random.Range(0,5);
			}
			if (tutorialStep == 1){
				corridorPosition = Random.Range(6,8);
			}
			if (tutorialStep == 2){
				corridorPosition = Random.Range(9,11);
			}		
		}
		
		switch(corridorPosition){
		case 0:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE1);
			cordinate.x = transform.position.x + 2.5f;
			break;
		case 1:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE2);
			cordinate.x = transform.position.x + 2.5f;
			break;
		case 2:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE2);
			cordinate.x = transform.position.x -0.1f;
			break;
		case 3:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE3);
			cordinate.x = transform.position.x +2.5f ;
			break;
		case 4:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE1);
			cordinate.x = transform.position.x;
			break;
		case 5:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE1);
			cordinate.x = transform.position.x-2.5f;
			break;
		case 6:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE4);
			cordinate.x = transform.position.x ;
			// Jump obstacles sit 0.5 below the stage origin, while tackle obstacles sit 3.2 above
			// it.
			cordinate.y = transform.position.y -0.5f;
			aIsObstacleJump = true;
			aObstacleType = GameConstants.OBSTACLE_TYPE_MIDDLE_JUMP;
			break;
		case 7:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE5);
			cordinate.x = transform.position.x ;
			cordinate.y = transform.position.y -0.5f;
			aIsObstacleJump = true;
			aObstacleType = GameConstants.OBSTACLE_TYPE_MIDDLE_JUMP;
			break;
		case 8:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE6);
			cordinate.x = transform.position.x ;
			cordinate.y = transform.position.y -0.5f;
			aIsObstacleJump = true;
			aObstacleType = GameConstants.OBSTACLE_TYPE_MIDDLE_JUMP;
			break;
		case 9:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE7);
			cordinate.x = transform.position.x ;
			cordinate.y = transform.position.y +3.2f;
			aIsObstacleTakle = true;
			aObstacleType = GameConstants.OBSTACLE_TYPE_TACKLE;
			break;
		case 10:
			_local = GameObject.Find (GameConstants.OBJ_OBSTACLE8);
			cordinate.x = transform.position.x ;
			cordinate.y = transform.position.y +3.2f;
			aIsObstacleTakle = true;
			aObstacleType = GameConstants.OBSTACLE_TYPE_TACKLE;
			break;
		}

		
		if (!aIsObstacleJump && !aIsObstacleTakle){
			cordinate.y = transform.position.y +4;
		}

		cordinate.z = transform.position.z;
		rotation = Quaternion.Euler (0, 0, 0);
		
		GameObject anObjNew = Instantiate(_local,cordinate,rotation);
		if (!aIsObstacleJump && !aIsObstacleTakle){
			anObjNew.transform.localScale += new Vector3(0,0,Random.Range(1f,2f));
		}

		ObstacleController obstControllerScript = anObjNew.GetComponent<ObstacleController>();
		// A clone without ObstacleController is only logged. It keeps ID unset and is still
		// destroyed after 100 s.
		if (obstControllerScript == null){
			Debug.Log("******** NULL SCRIPT ***********");
		}else{
			obstControllerScript.setID(1);
			obstControllerScript.isObstacleJump = aIsObstacleJump;
			obstControllerScript.isObstacleTakle = aIsObstacleTakle;
			obstControllerScript.obstacleType = aObstacleType;
		}
		
		// Every obstacle clone is removed 100 s after it spawns, even if destroyAllObstacles never
		// runs.
		Destroy(anObjNew,100);
		
	}
}
