/*
 * The QBorg boss's stomp wave. A clone made by the boss (ID 1) plays its start clip, then its loop,
 * and runs along the track to the dot at QBORG_WALL_ATTACK_SPEED units a second; it is removed 30
 * past the dot. The dot touching it is knocked down, unless it is a jump wall (jumpwall) and the
 * dot is jumping, or the shield takes it (the wave blows up, the shield counter goes down). A wave that
 * has knocked the dot down hits it no more.
 * Tapping a jump wall while running makes the dot jump, as on a jump obstacle.
 */
using UnityEngine;

public class QBorgWallAttack : MonoBehaviour {

	//An ID of 0 keeps the wall still
	public int ID;

	public bool jumpwall;

	private Animation wallAnim;
	private bool isStartAttack;
	private bool isHitDot;

	void Start () {
		wallAnim = GetComponent<Animation> ();
	}

	void Update () {
		if (ID != 0) {
			animWall ();
			moveWall ();
		}
	}

	void animWall(){
		if (!isStartAttack) {
			wallAnim.Play (GameConstants.QBORG_WALL_ATTACK_START);
			isStartAttack = true;
		} else if (!wallAnim.IsPlaying (GameConstants.QBORG_WALL_ATTACK_START) && !wallAnim.IsPlaying (GameConstants.QBORG_WALL_ATTACK_LOOP)) {
			wallAnim.Play (GameConstants.QBORG_WALL_ATTACK_LOOP);
		}
	}

	void moveWall(){
		transform.position += Vector3.forward * GameConstants.QBORG_WALL_ATTACK_SPEED * Time.deltaTime;
		if (transform.position.z > GameObject.Find (GameConstants.OBJ_DOT).transform.position.z + 30) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == GameConstants.DOT_TAG) {
			EngineController engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();
			DotController dot = other.gameObject.GetComponent<DotController> ();

			if (engineScript.isHIT || isHitDot)
				return;
			if (jumpwall && dot.animationState == GameConstants.DOT_STATE_JUMP_MIDDLE)
				return;

			if (dot.isShieldActive) {
				explodeWall ();
				GameObject.Find (GameConstants.OBJ_SHIELD_ENERGY_COUNTER).GetComponent<EnergyShield> ().setDecrementEnergyShield ();
				return;
			}

			isHitDot = true;
			engineScript.speedRun = 0;
			engineScript.isHIT = true;
			GameObject.Find (GameConstants.OBJ_TXTGAMEOVER).GetComponent<TGameOver> ().isFade = false;
			dot.animationState = GameConstants.DOT_STATE_IMPACT_FRONT;
		}
	}

	//The shield breaks the wave: explosion, sound, and the wave is removed
	void explodeWall(){
		GameObject obj = GameObject.Find (GameConstants.OBJ_OBSTACLE_EXPLOSION);
		Quaternion objRotation = Quaternion.Euler (0, 180, 0);
		GameObject objExplosion = Instantiate (obj, transform.position, objRotation);
		Destroy (objExplosion, 3);

		GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateSoundEffect (GameConstants.SOUND_OBSTACLE_EXPL, 0.5f);

		Destroy (gameObject);
	}

	//Tap on a jump wall: the dot jumps it
	void OnMouseDown(){
		EngineController engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();
		if (jumpwall && engineScript.inRun && !engineScript.isHIT) {
			GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController> ().animationState = GameConstants.DOT_STATE_JUMP_MIDDLE;
		}
	}
}
