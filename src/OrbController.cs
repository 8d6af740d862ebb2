/*
 * The energy cube. A clone made by the stage (ID 1) runs with the stage; one left by an enemy
 * (isFromEnemy, or isShooterMode on the shooter stage) flies straight to the dot instead. The dot
 * taking it gains INCR_ENERGY_ORB on the energy bar; the cube drops below the stage and is removed
 * once it is 30 past the dot.
 */
using UnityEngine;

public class OrbController : MonoBehaviour {

	//An ID of 0 keeps the item still
	public int ID;

	public bool isFromEnemy;
	public bool isShooterMode;

	public float speed;

	//Step per frame of a cube that flies to the dot
	private float speedToDot = 1.5f;

	private bool isTaken;

	void Update () {
		moveOrb ();
	}

	void moveOrb(){
		if (ID != 0) {
			Transform dot = GameObject.Find (GameConstants.OBJ_DOT).transform;
			if ((isFromEnemy || isShooterMode) && !isTaken) {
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
			//The cube will be moved below the stage
			transform.position = new Vector3 (transform.position.x, transform.position.y - 1000, transform.position.z);
			isTaken = true;

			GameObject.Find (GameConstants.IMG_ENERGY).GetComponent<TEnergyBar> ().energyStatus (GameConstants.INCR_ENERGY_ORB);

			GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ().generateSoundEffect (GameConstants.SOUND_GET_ORB, 0.5f);
		}
	}
}
