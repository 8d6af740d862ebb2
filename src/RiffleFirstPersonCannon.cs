/*
 * The rifle of the first-person shooter stage (on dotRiffleFirstPerson). While inShoot and the
 * finger is down, it fires a moto cannon shot every shootPeriod seconds toward where it aims.
 * DotController.aimCannonDOT aims it with LookAt and then turns it 90 degrees on Y, so the shot
 * takes that rotation without the 90 degrees and flies forward along it.
 */
using UnityEngine;

public class RiffleFirstPersonCannon : MonoBehaviour {

	public bool inShoot = false;

	private float speedShoot = 30f;
	private float shootPeriod = 0.1f;
	private float timeShootFrequency = 0;

	void Update () {
		if (inShoot && GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().isShootFirstPerson) {
			if (timeShootFrequency > shootPeriod) {
				createBullet();
				timeShootFrequency = 0;
			}
			timeShootFrequency += Time.deltaTime;
		}
	}

	private void createBullet(){
		GameObject bullet;
		Quaternion rot;

		bullet = GameObject.Find(GameConstants.OBJ_BULLET_CANNON_MOTO);
		rot = Quaternion.Euler(transform.rotation.eulerAngles.x,
		                       transform.rotation.eulerAngles.y - 90,
		                       transform.rotation.eulerAngles.z);
		bullet = Instantiate(bullet, transform.position, rot);
		bullet.GetComponent<LaserDotMotoCannon>().speed = speedShoot;
		bullet.GetComponent<LaserDotMotoCannon>().isShoot = true;
		Destroy(bullet, 4f);

		GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_DOT_MOTO_CANNON, 0.5f);
	}
}
