/*
 * A red barrier of the falchion raids. It runs toward the dot at the speed the engine gives it
 * (ten times the run speed, taken as units a second) and is removed 30 past the dot. A moto shot
 * breaks it for points; the dot running into it loses DECR_ENERGY_FROM_BARRIER energy.
 */
using UnityEngine;

public class BarrierFalchion : MonoBehaviour {

	public float speed;

	void Update () {
		transform.position += Vector3.back * speed * Time.deltaTime;
		if (transform.position.z > GameObject.Find (GameConstants.OBJ_DOT).transform.position.z + 30) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == GameConstants.BULLET_CANNON_TAG) {
			GameObject obj = GameObject.Find (GameConstants.OBJ_EXPLOSION_BARRIER_FALCHION);
			GameObject objExplosion = Instantiate (obj, transform.position, transform.rotation);
			Destroy (objExplosion, 3);

			EngineController engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();
			engineScript.generationDotScore (GameConstants.POINT_FOR_OBSTACLE);
			GameObject.Find (GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore> ().setPoint (GameConstants.POINT_FOR_OBSTACLE);
			engineScript.generateSoundEffect (GameConstants.SOUND_OBSTACLE_EXPL, 0.5f);

			transform.position = new Vector3 (transform.position.x, transform.position.y - 1000, transform.position.z);
			Destroy (gameObject);
		}

		if (other.gameObject.tag == GameConstants.DOT_TAG) {
			GameObject.Find (GameConstants.IMG_ENERGY).GetComponent<TEnergyBar> ().energyStatus (GameConstants.DECR_ENERGY_FROM_BARRIER);
		}
	}
}
