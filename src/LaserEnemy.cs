/*
 * The drone's laser shot, and the base of the other enemies' shots. A clone (isShoot) flies along its
 * own forward at speed units a second; hitting the dot costs energy unless the shield takes it or the
 * sword turns it away; hitting the floor leaves a floorExplosion. The template in the scene (isShoot
 * false) stays still.
 */
using UnityEngine;

public class LaserEnemy : MonoBehaviour {

	public bool isShoot = false;

	public float speed = 30f;

	protected float energyLost = GameConstants.DECR_ENERGY_FROM_LASER_ENEMY;
	protected bool isFloorExplosion = true;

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
				GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().energyStatus(energyLost);
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_LASER_IMPACT,0.3f);
				Destroy(gameObject);
			}
		}

		if (other.gameObject.tag == GameConstants.FLOOR_TAG && isFloorExplosion) {
			createFloorExplosion();
			Destroy(gameObject);
		}
	}

	private void createFloorExplosion(){
		GameObject explosion;
		Quaternion rot = Quaternion.Euler(0,0,0);

		explosion = GameObject.Find(GameConstants.OBJ_EXPLOSION_LASER_DRONE);
		explosion = Instantiate(explosion, transform.position, rot);
		Destroy(explosion, 1f);
	}
}
