/*
 * The moto's (and the first-person rifle's) cannon shot. A clone (isShoot) flies along its own
 * forward at speed units per second (the moto gives -30 with no rotation: straight ahead of the
 * dot, toward -Z). Enemies and barriers react to its tag themselves; its shooter destroys it.
 * The template (isShoot false) stays still.
 */
using UnityEngine;

public class LaserDotMotoCannon : MonoBehaviour {

	public float speed = 0;
	public bool isShoot = false;

	void Update () {
		if (isShoot) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
