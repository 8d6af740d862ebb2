/*
 * The city in the background (Rcity). Hidden (scale 0) from the start until the engine sets
 * isActivateCity, then shown at the scale the scene gave it.
 */
using UnityEngine;

public class RCity : MonoBehaviour {

	public bool isActivateCity = false;

	private Vector3 cityScale;

	void Start () {
		cityScale = transform.localScale;
		transform.localScale = new Vector3(0, 0, 0);
	}

	void Update () {
		if (isActivateCity) {
			transform.localScale = cityScale;
		}
	}
}
