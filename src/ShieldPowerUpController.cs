/*
 * The shield pick-up. A clone made by the stage (ID 1) runs with the stage; one left by a cleared
 * enemy wave (isFromEnemy) flies straight to the dot. Taken by the dot, it switches the shield on:
 * the shield image shows and its counter starts (EnergyShield), with the shield sound and voice.
 */
using UnityEngine;

public class ShieldPowerUpController : MonoBehaviour {

	//An ID of 0 keeps the item still
	public int ID;

	public bool isFromEnemy;

	public float speed;

	//Step per frame of a pick-up that flies to the dot
	private float speedToDot = 1.5f;

	private bool isTaken;

	void Update () {
		moveShield ();
	}

	void moveShield(){
		if (ID != 0) {
			Transform dot = GameObject.Find (GameConstants.OBJ_DOT).transform;
			if (isFromEnemy && !isTaken) {
				transform.position = Vector3.MoveTowards (transform.position, dot.position, speedToDot);
			} else {
				transform.position += Vector3.back * speed;
			}
			if (transform.position.z > dot.position.z + 30) {
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == GameConstants.DOT_TAG) {
			//The powerup will be moved below the stage
			transform.position = new Vector3 (transform.position.x, transform.position.y - 1000, transform.position.z);
			isTaken = true;

			GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController> ().isShieldActive = true;

			GameObject.Find (GameConstants.OBJ_SHIELD).transform.localScale = new Vector3 (1, 1, 1);
			GameObject.Find (GameConstants.OBJ_SHIELD_ENERGY_COUNTER).GetComponent<EnergyShield> ().startenergyShield = true;

			GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateSoundEffect (GameConstants.SOUND_GET_SHIELD, 0.5f);
			GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateVoiceEffect (GameConstants.VOICE_SHIELD, 0.5f);
		}
	}
}
