/*
 * One spinner disc (discL or discR). At rest it keeps its place beside the dot. Launched
 * (isLaunch, target set by the enemy tapped), it flies to the target; once the enemy it hit sets
 * returnMarker, or the target is gone, it flies back to its place and is ready again.
 */
using UnityEngine;

public class DiscLeftController : MonoBehaviour {

	public bool isLaunch;
	public Transform target;
	public bool returnMarker;

	//Step per frame of a flying disc
	private float speedDisc = 3f;

	private Vector3 offsetFromDot;

	void Start () {
		offsetFromDot = transform.position - GameObject.Find (GameConstants.OBJ_DOT).transform.position;
	}

	void Update () {
		moveDisc ();
	}

	void moveDisc(){
		Vector3 restPosition = GameObject.Find (GameConstants.OBJ_DOT).transform.position + offsetFromDot;

		if (!isLaunch) {
			transform.position = restPosition;
			return;
		}

		if (!returnMarker && target != null) {
			transform.position = Vector3.MoveTowards (transform.position, target.position, speedDisc);
		} else {
			transform.position = Vector3.MoveTowards (transform.position, restPosition, speedDisc);
			if (transform.position == restPosition) {
				isLaunch = false;
				returnMarker = false;
				target = null;
			}
		}
	}
}
