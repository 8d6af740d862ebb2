/*
 * Controls one enemy craft, whose behaviour is chosen by moveType once a nonzero ID is set. Type 0
 * flies backward by a fixed step per frame while firing laser sweeps. Type 1 flies left until it
 * is 60 units left of the dot, turns to face back, then hovers, drifts and shoots. Cannon bullets
 * drain energy; on the type 1 path, energy at zero awards points once, asks the stage for one orb,
 * spins and drops the craft, spawns explosions every second and destroys it. Three materials ease
 * between two colours that swap every 5 seconds.
 */
using UnityEngine;

public class FalchionController : MonoBehaviour {

	/// <summary>
	/// changeColor indexes entries 0 to 2, so the array needs at least three materials.
	/// </summary>
	public Material[] material; // Referenciamos al material de los laser
	public int ID;
	float energy = 10; //10 = 5 balazos

	bool pingpongLaser;
	bool pingpong;
	float timeChangeColor;
	readonly float changingSpeedColor = 0.2f; // Velocidad del cambio de color

	//Movimiento
	public float speed; //Velocidad del enemigo al moverse
	/// <summary>
	/// X angle of the next laser; it starts at 25 and, after the first shot, sweeps between 34 and
	/// 46 (see createBullet).
	/// </summary>
	float laserDegree = 25f; //grado en el que está disparando el laser
	public int moveType;
	int moveRotRandom;
	float rotationX;
	float rotationY;

	//Frecuencia de disparo
	float timeShootFrequency; //Tiempo entre cada disparo
	float timeShoot;
	bool inShoot; //Disparar o no
	public float maxFrequencyShoot;

	//Disparando
	float laserDegreeY;

	bool isCrash;
	float timeExplosion;

	EngineController engineScript;
	IStage stage;

	/// <summary>
	/// Guard so the orb is requested only once, although the crash branch runs every frame.
	/// </summary>
	bool generateOrb;

	float timeMovement;
	int directionMove;

	/// <summary>
	/// Guard so the sound and points are awarded only once per crash.
	/// </summary>
	bool isSoundEffectExplosion;

	float timeinStage;

	// Use this for initialization
	void Start () {
		// Random.Range with int bounds excludes the maximum, so this is 1 or 2; a value of 2 makes
		// movementRaid roll the craft.
		moveRotRandom = Random.Range (1, 3);
		engineScript =  GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();

		// The stage object is found as Stage1 but kept through IStage for the orb request.
		stage = GameObject.Find ("stage1").GetComponent<Stage1>();

		// Overwrites any Inspector value, so firing windows and pauses both last 1 second.
		maxFrequencyShoot = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		changeColor ();
		if (timeChangeColor > 5) {
			pingpong = !pingpong;
			timeChangeColor = 0;
		}
		timeChangeColor += Time.deltaTime;

		enemyMove ();
	}

	void enemyMove() {

		// With ID 0 the craft neither moves nor shoots; Update still changes its colour.
		if (ID == 0) {
			return;
		}

		switch (moveType) {
			case 0:
				movementRaid();
				shootLeser();
			break;

			case 1:
				movementFirstPersonShooter();
			break;
		}
	}

	void shootLeser(){

		float frequency = 0.05f;

		// Gap between shots: 0.05 s normally, 1.5 s on a shooter stage.
		if (!engineScript.isStageShooter) {
			frequency = 0.05f;
		} else {
			frequency = 1.5f;
		}

		// inShoot flips every maxFrequencyShoot seconds, giving alternating fire and pause
		// windows.
		if(timeShoot>maxFrequencyShoot){
			inShoot = !inShoot;
			timeShoot = 0;
		}
		timeShoot += Time.deltaTime;

		if (inShoot) {

			if(timeShootFrequency > frequency){

				createBullet();

				timeShootFrequency = 0;

			}
			
			// timeShootFrequency only grows while firing and carries across pauses, so on a
			// shooter stage one 1.5 s gap can span two windows: 1 s in one and 0.5 s into the
			// next.
			timeShootFrequency += Time.deltaTime;

		}
	}

	void movementFirstPersonShooter() {
		
		// Moves left one speed step per frame until the craft is 60 units left of the dot or has
		// crashed.
		if (transform.position.x > GameObject.Find (GameConstants.OBJ_DOT).transform.position.x - 60 && !isCrash) {
			transform.position += Vector3.left * speed;
		} else {

			// Turns 5 degrees of yaw per frame up to 180, which takes 36 frames from 0, before
			// hovering starts.
			if(rotationY<180){
				rotationY += 5;
				transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, 
				                                       rotationY,
				                                       transform.rotation.eulerAngles.z);
			} else {
				if (energy > 0) {
					shootLeser ();
				}

				// Picks a new drift direction every second; it is 1 to 4 because the int maximum
				// is excluded. directionMove is 0 until the first pick, so there is no drift
				// before then.
				if (timeMovement > 1) {
					timeMovement = 0;
					directionMove = Random.Range(1,5);
				} else {
					timeMovement += Time.deltaTime;
				}

				float rotX = 0;
				float rotY = 0;

				// After 20 seconds of hovering, the craft is scheduled for removal in 5 seconds;
				// isCrash also keeps it in this branch.
				if (timeinStage > 20 && !isCrash) {
					Destroy(this.gameObject, 5f);
					isCrash = true;
				}

				timeinStage += Time.deltaTime;

				switch (directionMove) {
				
					case 1:
						rotY = 0.1f;
						rotX = 0.1f;
						break;

					case 2:
						rotY = -0.1f;
						rotX = -0.1f;
						break;

					case 3:
						rotX = 0.1f;
						rotY = -0.1f;
						break;

					case 4:
						rotX = -0.1f;
						rotY = 0.1f;
						break;
				}


				// rotX both tilts the craft and shifts its Z, while rotY shifts its Y.
				transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x + rotX, 
				                                       transform.rotation.eulerAngles.y,
				                                       transform.rotation.eulerAngles.z);

				transform.position = new Vector3 (transform.position.x, 
				                                  transform.position.y + rotY,
				                                  transform.position.z + rotX);

			}
		}

		// Only moveType 1 reaches this check.
		if(energy<=0 ) {

			if(!isSoundEffectExplosion) {
				engineScript.generateSoundEffect(GameConstants.SOUND_RW_BOT_EXP, 1);
				// The same points go to both the engine and the full score object.
				GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(GameConstants.POINT_FOR_ENEMY_TYPE3);
				GameObject.Find (GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_ENEMY_TYPE3);
				isSoundEffectExplosion = true;
			}

			if(!generateOrb) {
				generateOrb = true;
				stage.generateOrbFromEnemyShooterMode(transform.position.x, transform.position.y, transform.position.z);	
			}

			rotationX+=5;
			if(rotationX>360){
				rotationX = 0;
			}
			// Spins on X and Z together while falling 0.5 units per frame.
			transform.rotation = Quaternion.Euler(rotationX,transform.rotation.eulerAngles.y,rotationX);
			transform.position = new Vector3(transform.position.x,
			                                 transform.position.y-0.5f,
			                                 transform.position.z);
			                                     
			
			// One burst of three explosions each second while falling.
			if(timeExplosion>1){
				generateExplosion();
				timeExplosion = 0;
			}
			timeExplosion+=Time.deltaTime;
			
			isCrash = true;
			Destroy(this.gameObject,4f);
		}

	}

	void movementRaid() {

		// Rolls 0.2 degrees per frame, wrapping after 360.
		if (moveRotRandom == 2) {
			rotationX+=0.2f;
			if(rotationX>360){
				rotationX = 0;
			}
			transform.rotation = Quaternion.Euler(rotationX,transform.rotation.eulerAngles.y,transform.rotation.eulerAngles.z);
		}

		transform.position += Vector3.back * speed;
	}

	void changeColor() {
		if(!pingpong) {
			// At a rate of deltaTime × 0.2, each 5-second phase closes only about 1 − e⁻¹ ≈ 63% of
			// the gap, so the colour never settles on either target.
			material[0].SetColor ("_Color", Color.Lerp (material[0].GetColor ("_Color"), new Color(1f, 0.19f, 0f, 0f), Time.deltaTime * changingSpeedColor));
			material[1].SetColor ("_Color", Color.Lerp (material[1].GetColor ("_Color"), new Color(1f, 0.19f, 0f, 0f), Time.deltaTime * changingSpeedColor));
			material[2].SetColor ("_Color", Color.Lerp (material[2].GetColor ("_Color"), new Color(1f, 0.19f, 0f, 0f), Time.deltaTime * changingSpeedColor));
		} else {
			material[0].SetColor ("_Color", Color.Lerp (material[0].GetColor ("_Color"), new Color(8f, 9.19f, 9f, 5.5f), Time.deltaTime * changingSpeedColor));
			material[1].SetColor ("_Color", Color.Lerp (material[1].GetColor ("_Color"), new Color(8f, 9.19f, 9f, 5.5f), Time.deltaTime * changingSpeedColor));
			material[2].SetColor ("_Color", Color.Lerp (material[2].GetColor ("_Color"), new Color(8f, 9.19f, 9f, 5.5f), Time.deltaTime * changingSpeedColor));
		}
	}

	void createBullet() {
		GameObject bullet;
		Vector3 pos;
		Quaternion rot;
		
		// Clones a template found by name at the craft's position, aimed by the current sweep
		// angles.
		bullet = GameObject.Find(GameConstants.OBJ_FALCHION_LASER);
		
		pos.x = transform.position.x;
		pos.y = transform.position.y;
		pos.z = transform.position.z;
		
		rot = Quaternion.Euler(laserDegree, laserDegreeY, 0);
		bullet = Instantiate(bullet, pos, rot);
		bullet.GetComponent<LaserFalchion>().isShoot = true;

		if (!engineScript.isStageShooter) {
			Destroy(bullet,4f);
		} else {
			// On a shooter stage the clone shrinks by 1 on every axis and lives 30 seconds instead
			// of 4.
			bullet.transform.localScale -= new Vector3(1,1,1);
			Destroy(bullet,30f);
		}



		// From 25, the first shot lowers the angle to 23.5 and flips the direction at once (23.5 ≤
		// 35); later shots climb to 46, fall to 34, and repeat, while the Y angle random-walks by
		// up to 1 degree per shot.
		if(!pingpongLaser) {
			laserDegree -= 1.5f;
			laserDegreeY -= Random.Range(-1f,1f);
			
			if (laserDegree <= 35) {
				pingpongLaser = !pingpongLaser;
			}
		} else {
			
			laserDegree += 1.5f;
			laserDegreeY += Random.Range(-1f,1f);
			
			if (laserDegree > 45) {
				pingpongLaser = !pingpongLaser;
			}
		}
	}

	void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == GameConstants.BULLET_CANNON_TAG) {
			energy -= 2;

		}

	}

	void generateExplosion() {
		GameObject explosion;
		Vector3 pos;
		Quaternion rot;
		
		for(int i=0;i<3;i++){//Cantidad de explosiones
			explosion = GameObject.Find(GameConstants.OBJ_EXPLOSION_TYPE1);
			
			pos.x = this.transform.position.x;
			pos.y = this.transform.position.y;
			pos.z = this.transform.position.z;
			
			// On shooter stages the explosions are also turned 90 degrees in yaw.
			if (!engineScript.isStageShooter) {
				rot = Quaternion.Euler(90,0,0);
			} else {
				rot = Quaternion.Euler(90,90,0);
			}

			explosion = Instantiate(explosion, pos, rot);
            explosion.GetComponent<Explosion1>().ID = 1;
			Destroy(explosion,2f);
		}
	}
}
