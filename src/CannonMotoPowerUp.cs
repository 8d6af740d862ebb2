/*
 * The moto cannon pick-up. A clone made by the stage (ID 1) runs with the stage and is removed 30
 * past the dot. Taken by the dot or its moto, it grows the moto's cannons (DotMoto.activateCannon)
 * and charges the cannon counter (EnergyRWCannon), with the "cannon activate" voice.
 */
using UnityEngine;

public class CannonMotoPowerUp : MonoBehaviour {

	//An ID of 0 keeps the item still
	public int ID;

	public float speed;

	//The dot and its moto can touch it in the same frame: it is taken once
	private bool isTaken;

	void Update () {
		moveCannonPowerUp ();
	}

	void moveCannonPowerUp(){
		if (ID != 0) {
			transform.position += Vector3.back * speed;
			if (transform.position.z > GameObject.Find (GameConstants.OBJ_DOT).transform.position.z + 30) {
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if ((other.gameObject.tag == GameConstants.DOT_TAG || other.gameObject.tag == GameConstants.DOT_MOTO_TAG) && !isTaken) {
			isTaken = true;

			//The powerup will be moved below the stage
			transform.position = new Vector3 (transform.position.x, transform.position.y - 1000, transform.position.z);

			GameObject.Find (GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto> ().activateCannon = true;

			EnergyRWCannon energyCannon = GameObject.Find (GameConstants.OBJ_CANNON_ENERGY).GetComponent<EnergyRWCannon> ();
			energyCannon.maxCharge = false;
			energyCannon.startenergycannon = true;

			GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateVoiceEffect (GameConstants.VOICE_CANNON_ACTIVATE, 0.5f);
		}
	}
}
