/*
 * One obstacle on the track. A clone made by the stage (ID 1) runs toward the dot at the speed the
 * engine gives it and is removed 30 past the dot. The dot touching it is knocked down, unless it
 * jumps a jump obstacle, slides under a tackle obstacle, or its shield takes the blow (then the
 * obstacle blows up and the shield counter goes down). An obstacle that has knocked the dot down counts
 * as passed and hits it no more. Tapping a jump obstacle makes the dot jump.
 */
using UnityEngine;

public class ObstacleController : MonoBehaviour {

	//An ID of 0 keeps the obstacle still
	public int ID;

	public bool isObstacleJump;
	public bool isObstacleTakle;
	public int obstacleType;

	public float speed;

	//Set by the engine once the obstacle is behind the dot and scored, or here once it has knocked the dot down
	public bool isPassed;

	void Update () {
		moveObstacle ();
	}

	public void setID(int value){
		ID = value;
	}

	void moveObstacle(){
		if (ID != 0) {
			transform.position += Vector3.back * speed;
			if (transform.position.z > GameObject.Find (GameConstants.OBJ_DOT).transform.position.z + 30) {
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == GameConstants.DOT_TAG) {
			EngineController engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();
			DotController dot = other.gameObject.GetComponent<DotController> ();

			if (engineScript.isHIT || isPassed)
				return;
			if (isObstacleJump && dot.animationState == GameConstants.DOT_STATE_JUMP_MIDDLE)
				return;
			if (isObstacleTakle && dot.animationState == GameConstants.DOT_STATE_TAKLE)
				return;

			if (dot.isShieldActive) {
				explodeObstacle ();
				GameObject.Find (GameConstants.OBJ_SHIELD_ENERGY_COUNTER).GetComponent<EnergyShield> ().setDecrementEnergyShield ();
				return;
			}

			isPassed = true;
			engineScript.speedRun = 0;
			engineScript.isHIT = true;
			GameObject.Find (GameConstants.OBJ_TXTGAMEOVER).GetComponent<TGameOver> ().isFade = false;
			dot.animationState = GameConstants.DOT_STATE_IMPACT_FRONT;
		}
	}

	//The shield breaks the obstacle: explosion, sound, and the obstacle goes below the stage
	void explodeObstacle(){
		GameObject obj = GameObject.Find (GameConstants.OBJ_OBSTACLE_EXPLOSION);
		Quaternion objRotation = Quaternion.Euler (0, 180, 0);
		GameObject objExplosion = Instantiate (obj, transform.position, objRotation);
		Destroy (objExplosion, 3);

		GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateSoundEffect (GameConstants.SOUND_OBSTACLE_EXPL, 0.5f);

		transform.position = new Vector3 (transform.position.x, transform.position.y - 1000, transform.position.z);
	}

	//Tap on a jump obstacle: the dot jumps it
	void OnMouseDown(){
		EngineController engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();
		if (isObstacleJump && engineScript.inRun && !engineScript.isHIT) {
			GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController> ().animationState = GameConstants.DOT_STATE_JUMP_MIDDLE;
		}
	}
}
