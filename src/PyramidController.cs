/*
 * The QBorg's pyramid (bossPyramid). Activated (level 8), it is put startDistance ahead of the dot
 * and comes down the track with the run (the engine's speedRun, like the stage); once it is
 * insideDepth past the dot (as EngineController places it when continuing from the boss) the dot
 * is inside: insidePyramid is set and it stops there for the boss fight. Exit activated (level 12),
 * it moves on with the run and isExitPyramid is set once it is outDepth past the dot.
 * Inside and out are told by Z distance to the dot, so it needs no collider.
 */
using UnityEngine;

public class PyramidController : MonoBehaviour {

	public bool activatePyramidScene = false;
	public bool insidePyramid = false;
	public bool activatePyramidExit = false;
	public bool isExitPyramid = false;

	private bool isPlaced = false;
	private float startDistance = 1000f;
	private float insideDepth = 210f;
	private float outDepth = 420f;

	private EngineController engineScript;

	void Start () {
		engineScript = GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
	}

	void Update () {
		Transform dot = GameObject.Find(GameConstants.OBJ_DOT).transform;

		if (activatePyramidScene && !insidePyramid) {
			if (!isPlaced) {
				transform.position = new Vector3(dot.position.x, dot.position.y, dot.position.z - startDistance);
				isPlaced = true;
			}
			transform.position += Vector3.back * engineScript.speedRun;
			if (transform.position.z >= dot.position.z + insideDepth) {
				insidePyramid = true;
			}
		}

		if (activatePyramidExit && !isExitPyramid) {
			transform.position += Vector3.back * engineScript.speedRun;
			if (transform.position.z > dot.position.z + outDepth) {
				isExitPyramid = true;
			}
		}
	}
}
