/*
 * The spinner-disc pick-up. A clone made by the stage (ID 1) runs with the stage and is removed 30
 * past the dot. Taken by the dot, it sets isSpinnerActive (DotController then shows both discs and
 * starts their counter) and the "spin disc ready" voice plays.
 */
using UnityEngine;

public class DiscSpinnerPowerUP : MonoBehaviour {

	//An ID of 0 keeps the item still
	public int ID;

	public float speed;

	void Update () {
		moveSpinner ();
	}

	void moveSpinner(){
		if (ID != 0) {
			transform.position += Vector3.back * speed;
			if (transform.position.z > GameObject.Find (GameConstants.OBJ_DOT).transform.position.z + 30) {
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == GameConstants.DOT_TAG) {
			//The powerup will be moved below the stage
			transform.position = new Vector3 (transform.position.x, transform.position.y - 1000, transform.position.z);

			GameObject.Find (GameConstants.OBJ_DOT).GetComponent<DotController> ().isSpinnerActive = true;

			GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateVoiceEffect (GameConstants.VOICE_SPINDISC_READY, 0.5f);
		}
	}
}
