/*
 * The RW bot's laser shot. A clone (isShoot) flies along its own forward at the speed its bot gives
 * it (units per second; negative flies backwards); hitting the dot costs energy unless the shield
 * takes it or the sword turns it away. The moto bursts on its own when this tag touches it.
 * The template (isShoot false) stays still.
 */
using UnityEngine;

public class LaserRWBIKE : MonoBehaviour {

	public float speed = 0;
	public bool isShoot = false;

	void Update () {
		if (isShoot) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other){
		if (!isShoot)
			return;

		if (other.gameObject.tag == GameConstants.DOT_TAG) {
			DotController dot = other.gameObject.GetComponent<DotController>();
			if (dot.isSwordActive) {
				speed = -speed;
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_SWORD_SLICE,0.2f);
			} else if (dot.isShieldActive) {
				GameObject.Find(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).GetComponent<EnergyShield>().setDecrementEnergyShield();
				Destroy(gameObject);
			} else {
				GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().energyStatus(GameConstants.DECR_ENERGY_FROM_LASER_ENEMY);
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_LASER_IMPACT,0.3f);
				Destroy(gameObject);
			}
		}
	}
}
