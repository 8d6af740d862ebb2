/*
 * Drives the player's motorbike every frame. It spins the wheel animation and eases the bike
 * material's colour toward one of two targets, which swap every five seconds. While the dot holds
 * the bike and the section is still running, it plays a motor sound every 0.2 s. Unless isCrash is
 * set, the public activateCannon flag grows both cannons and swings their Z angle into place;
 * then, while inShoot is true, it drains cannon energy and fires a laser pair every 0.1 s.
 * Clearing the flag shrinks the cannons back to zero. Lasers and explosions are clones of template
 * objects found in the scene by name.
 */
using UnityEngine;

public class DotMoto : MonoBehaviour {
	
	Animation animMoto;
	Renderer rend;
	/// <summary>
	/// Picks which of the two colour targets changeColor eases toward; Update flips it each time
	/// timeChangeColor passes 5 seconds.
	/// </summary>
	bool pingpong;
	public Material material;
	float timeChangeColor;
	readonly float changingSpeedColor = 3.0f; // Velocidad del cambio de color
	float timeSound;

	/// <summary>
	/// When true, Update skips manageCannon, so the cannons keep their last scale and stop firing.
	/// </summary>
	public bool isCrash;

	public bool activateCannon;
	GameObject cannonLeft;
	GameObject cannonRight;
	readonly float speedShoot = -30f;
	public float maxFrequencyShoot = 3f;
	float timeShootFrequency;
	float timeShoot;
	public bool inShoot;

	/// <summary>
	/// Z angle in degrees applied to the cannons; 220 is the retracted value that deactivation
	/// restores.
	/// </summary>
	float rotationCannonBase = 220;
	/// <summary>
	/// Cannon scale per axis; these start at zero, so the cannons have no size until activateCannon
	/// grows them.
	/// </summary>
	float cannon_scale_x;
	float cannon_scale_y;
	float cannon_scale_z;

	EnergyRWCannon energyCannon;

	// Use this for initialization
	void Start () {	
		animMoto = this.GetComponent<Animation> ();
		rend = GetComponent<Renderer>();
		cannonLeft = GameObject.Find (GameConstants.OBJ_DOTO_MOTO_CANNON_LEFT);
		cannonRight = GameObject.Find (GameConstants.OBJ_DOTO_MOTO_CANNON_RIGHT);
		energyCannon  = GameObject.Find (GameConstants.OBJ_CANNON_ENERGY).GetComponent<EnergyRWCannon>();
	
	}
	
	// Update is called once per frame
	void Update () {
		rotationWheel ();
		changeColor ();

		if (timeChangeColor > 5) {
			pingpong = !pingpong;
			timeChangeColor = 0;
		}
		timeChangeColor += Time.deltaTime;


		// Both objects are looked up by name every frame.
		if (GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController> ().isGetMoto && !GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().isEndSection) {
			
			if (timeSound > 0.2f) {
				GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateSoundEffect (GameConstants.SOUND_MOTO_MOTOR, 0.5f);
				timeSound = 0;
			}
			timeSound += Time.deltaTime;

		}

		if (!isCrash) {
			manageCannon ();
		}
	}

	void shootLaser() {

		if (inShoot) {

			// Called on every frame of inShoot, not only on frames that fire.
			energyCannon.setDecrementEnergyCannon();

			// timeShootFrequency starts at 0, so the first pair leaves 0.1 s after firing starts,
			// then one pair follows every 0.1 s.
			if (timeShootFrequency > 0.1f) {

				createBulletLeft ();
				createBulletRight ();

				timeShootFrequency = 0;
			}
			
			timeShootFrequency += Time.deltaTime;
		}

	}

	void manageCannon() {

		if (activateCannon) {
			// Each frame adds 0.05 on X and Y and 0.01 on Z until the constant is reached; the
			// last step can pass it by less than one step.
			if (cannon_scale_x < GameConstants.DOT_CANNON_SCALE_X_Y_Z) {
				cannon_scale_x += 0.05f;
			}

			if (cannon_scale_y < GameConstants.DOT_CANNON_SCALE_X_Y_Z) {
				cannon_scale_y += 0.05f;
			}

			if (cannon_scale_z < GameConstants.DOT_CANNON_SCALE_X_Y_Z) {
				cannon_scale_z += 0.01f;
			}

			// With a positive camera distance the angle steps 5 degrees toward 180: from 220 it
			// takes 8 frames and lands exactly on 180, since both start values are multiples of 5.
			if (CameraController.instance.distance > 0) {
				if (rotationCannonBase > 180) {
					rotationCannonBase -= 5;
				}

				if (rotationCannonBase < 180) {
					rotationCannonBase += 5;
				}
			} else {
				// Otherwise it steps down while above 2: from 220 it reaches 5, then 0, and stays
				// at 0.
				if (rotationCannonBase > 2) {
					rotationCannonBase -= 5;
				}
			}

			//Aplicanco la escala al cañon
			cannonLeft.transform.localScale= new Vector3(cannon_scale_x,
			                                             cannon_scale_y,
			                                             cannon_scale_z);
			
			cannonRight.transform.localScale= new Vector3(cannon_scale_x,
			                                              cannon_scale_y,
			                                              cannon_scale_z);

			cannonLeft.transform.rotation = Quaternion.Euler(cannonLeft.transform.rotation.eulerAngles.x, 
			                           cannonLeft.transform.rotation.eulerAngles.y,
			                           rotationCannonBase);
			
			cannonRight.transform.rotation = Quaternion.Euler(cannonRight.transform.rotation.eulerAngles.x, 
			                                               cannonRight.transform.rotation.eulerAngles.y,
			                                               rotationCannonBase);

			shootLaser();
		} else {


			// Shrinks by the same steps; a value that reaches or passes zero is pinned to 0, on
			// the next frame if the step overshoots.
			if (cannon_scale_x > 0) {
				cannon_scale_x -= 0.05f;
			} else {
				cannon_scale_x = 0;
			}
			
			if (cannon_scale_y > 0) {
				cannon_scale_y -= 0.05f;
			} else {
				cannon_scale_y = 0;
			}
			
			if (cannon_scale_z > 0) {
				cannon_scale_z -= 0.01f;
			} else {
				cannon_scale_z = 0;
			}

			// Resets the angle so the next activation swings in again from 220.
			rotationCannonBase = 220;

			//Aplicanco la escala al cañon
			cannonLeft.transform.localScale= new Vector3(cannon_scale_x,
			                                             cannon_scale_y,
			                                             cannon_scale_z);
			
			cannonRight.transform.localScale= new Vector3(cannon_scale_x,
			                                              cannon_scale_y,
			                                              cannon_scale_z);

			cannonLeft.transform.rotation = Quaternion.Euler(cannonLeft.transform.rotation.eulerAngles.x, 
			                                                 cannonLeft.transform.rotation.eulerAngles.y,
			                                                 rotationCannonBase);

			cannonRight.transform.rotation = Quaternion.Euler(cannonRight.transform.rotation.eulerAngles.x, 
			                                                  cannonRight.transform.rotation.eulerAngles.y,
			                                                  rotationCannonBase);

		}

	}

	void rotationWheel() {
		// The speed is set every frame and the clip is restarted if it stopped, so the wheel keeps
		// spinning.
		this.animMoto[GameConstants.DOT_MOTO_WHEEL].speed = 10;
		if (!this.animMoto.IsPlaying(GameConstants.DOT_MOTO_WHEEL)) {
			this.animMoto.Play(GameConstants.DOT_MOTO_WHEEL);
		}
	}

	public void generateExplosion() {
		GameObject explosion;
		Vector3 pos;
		Quaternion rot;
		
		// Spawns three overlapping clones at the bike's position; each clone is removed after 2
		// seconds.
		for(int i=0;i<3;i++){//Cantidad de explosiones
			explosion = GameObject.Find(GameConstants.OBJ_EXPLOSION_TYPE1);
			
			pos.x = this.transform.position.x;
			pos.y = this.transform.position.y;
			pos.z = this.transform.position.z;
			
			rot = Quaternion.Euler(90,0,0);
			explosion = Instantiate(explosion, pos, rot);
            explosion.GetComponent<Explosion1>().ID = 1;
			Destroy(explosion,2f);
		}
	}

	void changeColor() {
		if(!pingpong) {
			// Lerp by deltaTime × 3 moves about 5% of the remaining way each frame at 60 fps (1/60
			// × 3 = 0.05).
			material.SetColor ("_Color", Color.Lerp (material.GetColor ("_Color"), new Color(5f, 5.19f, 5f, 0.5f), Time.deltaTime * changingSpeedColor));
		} else {
			material.SetColor ("_Color", Color.Lerp (material.GetColor ("_Color"), new Color(2f, 2.19f, 0f, 0.5f), Time.deltaTime * changingSpeedColor));
		}
		
	}

	void createBulletLeft() {
		GameObject bullet;
		Vector3 pos;
		Quaternion rot;
		
		// The clone starts at the left cannon with no rotation and is destroyed after 4 seconds.
		bullet = GameObject.Find(GameConstants.OBJ_BULLET_CANNON_MOTO);
		
		pos.x = cannonLeft.transform.position.x;
		pos.y = cannonLeft.transform.position.y;
		pos.z = cannonLeft.transform.position.z;
		
		rot = Quaternion.Euler(0,0,0);
		bullet = Instantiate(bullet, pos, rot);
		bullet.GetComponent<LaserDotMotoCannon>().speed = speedShoot;
		bullet.GetComponent<LaserDotMotoCannon>().isShoot = true;
		Destroy(bullet,4f);
		
	}
	void createBulletRight() {
		GameObject bullet;
		Vector3 pos;
		Quaternion rot;
		
		// Same as createBulletLeft, but starting from the right cannon.
		bullet = GameObject.Find(GameConstants.OBJ_BULLET_CANNON_MOTO);
		
		pos.x = cannonRight.transform.position.x;
		pos.y = cannonRight.transform.position.y;
		pos.z = cannonRight.transform.position.z;
		
		rot = Quaternion.Euler(0,0,0);
		bullet = Instantiate(bullet, pos, rot);
		bullet.GetComponent<LaserDotMotoCannon>().speed = speedShoot;
		bullet.GetComponent<LaserDotMotoCannon>().isShoot = true;
		Destroy(bullet,4f);
		
	}

	void createFloorExplosion(float x, float y, float z) {
		GameObject explosion;
		Vector3 pos;
		Quaternion rot;
		
		// Spawns a 1-second clone of the drone laser explosion at the given point.
		explosion = GameObject.Find(GameConstants.OBJ_EXPLOSION_LASER_DRONE);
		
		pos.x = x;
		pos.y = y;
		pos.z = z;
		
		rot = Quaternion.Euler(0,0,0);
		explosion = Instantiate(explosion, pos, rot);
		Destroy(explosion, 1f);
	}

	void OnTriggerEnter(Collider other) {

		// A hit from a laser with this tag bursts at the bike's own position.
		if (other.gameObject.tag == GameConstants.LASER_RWBIKE_TAG) {
			createFloorExplosion(transform.position.x, transform.position.y, transform.position.z);
		}
	}

	void OnMouseDown() {

		
	}

	void OnMouseUp() {

	}

}
