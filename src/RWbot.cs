/*
 * Drives one enemy bot per instance each frame: it loops its wheel animation, advances along z,
 * drifts sideways and fires laser bursts cloned from a template. Once its energy reaches zero, it
 * tumbles, spawns explosions and is destroyed. Update freezes everything while the engine reports
 * a hit, and sets the laser direction from how far the bot is from the dot. Trigger callbacks flip
 * the drift direction, set a small x nudge and drain energy until moveRWBike runs the destruction
 * path.
 */
using UnityEngine;

public class RWbot : MonoBehaviour {
	public int ID = 0;
	Animation rwBotAnim;
	public float speed=0;
	public float maxFrequencyShoot;
	private float timeShootFrequency;
	private float timeShoot;
	private bool inShoot=false;
	private float speedShoot=30;
	private bool isLeftMove=false;
	private float incrementBullett=0f;
	private bool isCrash=false;
	private float timeExplosion=0;
	private bool isStartSoundEffectExplosion=false;
	private EngineController engineScript;
	
	
	/// <summary>
	/// Starts at 50 and each cannon bullet removes 2, so 25 hits reach zero and start the explosion
	/// sequence; decrementEnergy lowers it by any other amount.
	/// </summary>
	public float energy = 50f;
	
	
	void Start () {
		rwBotAnim = GetComponent<Animation> ();
		this.maxFrequencyShoot=5;
		engineScript=GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
	}
	public void decrementEnergy(float decr){
		energy-=decr;
	}

	void Update () {
		// Once a collision with the dot sets isHIT, every bot stops animating, moving and
		// shooting.
		if (GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().isHIT)
			return;
		animRWBOT ();
		moveRWBike ();
		// A bot in front of the point 30 units behind the dot fires lasers with speed -30. Farther
		// back, lasers get +30 and the bot halts, or after crashing moves +z by 3.5 per frame,
		// because moveRWBike multiplies Vector3.back by -3.5.
		if (transform.position.z > GameObject.Find (GameConstants.OBJ_DOT).transform.position.z - 30) {
			speedShoot = -30; 
				} else {
			speedShoot = 30;
			if(!isCrash)
				speed=0;
			else
				speed=-3.5f;
		}
	}
	
	private void shootLeser(){
		float periodShoot = .1f;
		if (engineScript.isStageShooter)
			periodShoot = 3f;
		else
			periodShoot = .1f;

		if (!GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController>().isGetMoto || CameraController.instance.activateCameraAround)
			return;
		// With maxFrequencyShoot set to 5 in Start, inShoot flips about every 5 seconds,
		// alternating firing and quiet spells. Within a spell a bullet leaves every 0.1 s, or
		// every 3 s in the shooter stage.
		if(timeShoot>maxFrequencyShoot ){
			inShoot=!inShoot;
			timeShoot=0;
		}
		timeShoot+=Time.deltaTime;
		if(inShoot){
			if(timeShootFrequency>periodShoot){
				createBullet ();
				timeShootFrequency=0;
			}
			timeShootFrequency+=Time.deltaTime;
		}
	}

	private void moveRWBike(){
		if(ID!=0){
			transform.position+=Vector3.back *this.speed;
			float distDot = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position,transform.position);
			// Sideways drift only happens while not firing, more than 10 units from the dot and
			// outside the shooter stage; incrementBullett is added whichever way the bot drifts.
			if(!inShoot && distDot>10 && !engineScript.isStageShooter){
				if(isLeftMove)
					transform.position=new Vector3(transform.position.x+Random.Range(0.1f,0.05f)+incrementBullett,transform.position.y,transform.position.z);
				else
					transform.position=new Vector3(transform.position.x-Random.Range(0.1f,0.05f)+incrementBullett,transform.position.y,transform.position.z);

			}

			if (!engineScript.isStageShooter)
				shootLeser ();
			else if (transform.position.z > GameObject.Find (GameConstants.OBJ_DOT).transform.position.z - 30)
				shootLeser ();

			// Score, sound and the achievement count run once, guarded by
			// isStartSoundEffectExplosion. Tumbling and batches of three explosions about every
			// 0.2 s repeat each frame, and isCrash lets Update give the bot a +z speed.
			if(energy<=0){
				if(!isStartSoundEffectExplosion){
					engineScript.generateSoundEffect(GameConstants.SOUND_RW_BOT_EXP,1f);
					GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(GameConstants.POINT_FOR_ENEMY_TYPE2);
				GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_ENEMY_TYPE2);


					isStartSoundEffectExplosion=true;
					if(GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT)!=null)
						GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().enemyRWBotDestroyed++;
					
				}
					
				transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x + 0.5f,transform.rotation.eulerAngles.y + 0.5f,transform.rotation.eulerAngles.z + 0.5f );;
				if(timeExplosion>0.2f){
					generateExplosion();
					timeExplosion=0;
				}
				timeExplosion+=Time.deltaTime;
				isCrash=true;
				Destroy(gameObject,4);
			}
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
			if(!engineScript.isStageShooter)
				cRotation=Quaternion.Euler(90, 0,0 ); 
			else
				cRotation=Quaternion.Euler(90, 90,0 ); 
			instantExplosion=Instantiate(expGObject,position,cRotation);
			instantExplosion.GetComponent<Explosion1>().ID=1;
			Destroy (instantExplosion, 2);		
		}

	}

	private void animRWBOT(){
		if (!rwBotAnim.IsPlaying(GameConstants.RWBOT_WHEEL_LOOP)) {
			rwBotAnim [GameConstants.RWBOT_WHEEL_LOOP].speed = 10;
			rwBotAnim.Play (GameConstants.RWBOT_WHEEL_LOOP);
				}
			}

	private void createBullet(){
		GameObject fabrictObj, laserFabric;
		Vector3 position;
		Quaternion cRotation;
		float laserFabricLife=0f,sizeLaser=0;

		fabrictObj = GameObject.Find(GameConstants.OBJ_LASER_RWBIKE);
		position.x = transform.position.x ;
		position.y = transform.position.y +1;
		position.z = transform.position.z ;
		// Shooter-stage lasers face 270 degrees around Y, live 30 s instead of 4 and grow by 0.2
		// on each axis.
		if (!engineScript.isStageShooter) {
			cRotation = Quaternion.Euler (0, 0,0); 
			laserFabricLife=4f;
		}
		else{
			cRotation = Quaternion.Euler (0, 270,0); 
			laserFabricLife=30f;
			sizeLaser=.2f;
		}
		laserFabric = Instantiate(fabrictObj, position ,cRotation);
		laserFabric.GetComponent<LaserRWBIKE>().speed=speedShoot;
		laserFabric.GetComponent<LaserRWBIKE> ().isShoot = true;
		laserFabric.transform.localScale +=(new Vector3 (sizeLaser, sizeLaser, sizeLaser));
		Destroy(laserFabric,laserFabricLife);
		}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == GameConstants.WALL_LEFT_TAG) {
				isLeftMove=false;
			}
		if (other.gameObject.tag == GameConstants.WALL_RIGHT_TAG) {
				isLeftMove=true;
			}
		if (other.gameObject.tag == GameConstants.BULLET_CANNON_TAG) {
				// The nudge is set to 0.01 rather than added to, and it stays there until
				// OnTriggerExit clears it.
				incrementBullett=+0.01f;
				energy-=2f;
				engineScript.generateSoundEffect(GameConstants.SOUND_ENEMY_HIT,0.5f);
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(GameConstants.POINT_FOR_OBSTACLE);
			GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_OBSTACLE);


			}
		if (other.gameObject.tag == GameConstants.RWBOT_TAG) {
			incrementBullett=-0.01f;
			}
		// Touching the dot while alive ends the run: engine speed drops to zero and isHIT freezes
		// every bot's Update.
		if(other.gameObject.tag == GameConstants.DOT_TAG  && energy>0){
			engineScript.speedRun=0;
			engineScript.isHIT=true;
			GameObject.Find(GameConstants.OBJ_TXTGAMEOVER).GetComponent<TGameOver>().isFade=false;
			other.gameObject.GetComponent<DotController>().animationState=GameConstants.DOT_STATE_IMPACT_FRONT;
				}
		}
		void OnTriggerExit(Collider other){
		if (other.gameObject.tag == GameConstants.BULLET_CANNON_TAG) {
				incrementBullett=0f;
			}
		if (other.gameObject.tag == GameConstants.RWBOT_TAG) {
				incrementBullett=0f;
			}
	}
	
	}
