/*
 * The KBorg's laser shot. A clone (isShoot) flies straight to vectorTarget (the point the boss
 * locked on the dot) at speed units per frame, and is gone once it gets there; hitting the dot on
 * the way costs DECR_ENERGY_FROM_KBORG unless the shield takes it. The template stays still.
 */
using UnityEngine;

public class LaserKborg : MonoBehaviour {

	public float speed = 0;
	public bool isShoot = false;
	public Transform vectorTarget;

	void Update () {
		if (isShoot) {
			transform.position = Vector3.MoveTowards(transform.position, vectorTarget.position, speed);
			if (transform.position == vectorTarget.position) {
				Destroy(gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (!isShoot)
			return;

		if (other.gameObject.tag == GameConstants.DOT_TAG) {
			if (other.gameObject.GetComponent<DotController>().isShieldActive) {
				GameObject.Find(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).GetComponent<EnergyShield>().setDecrementEnergyShield();
			} else {
				GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().energyStatus(GameConstants.DECR_ENERGY_FROM_KBORG);
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_LASER_IMPACT,0.3f);
			}
			Destroy(gameObject);
		}
	}
}
