/*
 * Each frame, this copies the hero's X position onto this object while keeping its own Y and Z, so
 * it follows the hero sideways only.
 */
using UnityEngine;

public class effectBit : MonoBehaviour {

	private GameObject dotObj;

	// Use this for initialization
	void Start () {
		dotObj = GameObject.Find (GameConstants.OBJ_DOT);
	}

	// Update is called once per frame
	void Update () {


		transform.position = new Vector3 (dotObj.transform.position.x, transform.position.y, transform.position.z);

	}
}
