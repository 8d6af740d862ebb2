/*
 * A scenery piece of the later levels (tagged SCENARIO_L6). It waits 1000 below the place the
 * scene gave it and comes back there when the engine calls activateScenario().
 */
using UnityEngine;

public class Scenario : MonoBehaviour {

	private Vector3 scenePosition;

	void Start () {
		scenePosition = transform.position;
		transform.position = new Vector3(scenePosition.x, scenePosition.y - 1000, scenePosition.z);
	}

	public void activateScenario(){
		transform.position = scenePosition;
	}
}
