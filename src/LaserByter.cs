/*
 * The byter's beam, one short shot per frame (also the QBorg's megaray): a shot like the drone's
 * (LaserEnemy) that costs a little energy, and removes itself after lifeTime seconds, since its
 * shooters never destroy it.
 */
using UnityEngine;

public class LaserByter : LaserEnemy {

	private float lifeTime = 4f;

	void Start () {
		energyLost = GameConstants.DECR_ENERGY_FROM_LASER_ENEMY_BEAM;
		if (isShoot) {
			Destroy(gameObject, lifeTime);
		}
	}
}
