/*
 * Sets a 30 fps target, then reapplies vSync count 2 every frame.
 */
using UnityEngine;

public class FrameRateController : MonoBehaviour {

	void Start () {
	  Application.targetFrameRate = 30;
	}
	
	void Update () {
		QualitySettings.vSyncCount = 2;
	}
}
