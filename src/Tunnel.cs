/*
 * The tunnel of section 2. It runs toward the dot at the speed the engine gives it each frame; the
 * engine puts it back ahead of the dot once it is far behind.
 */
using UnityEngine;

public class Tunnel : MonoBehaviour {

	public float speed;

	void Update () {
		transform.position += Vector3.back * speed;
	}
}
