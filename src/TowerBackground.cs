/*
 * The tower in the background of section 2 (sfondoTower). Each level of the climb raises it by
 * towerStep; at the KBorg stage it is moved 1000 below, out of sight.
 */
using UnityEngine;

public class TowerBackground : MonoBehaviour {

	private float towerStep = 50f;

	public void incrementTower(){
		transform.position = new Vector3(transform.position.x, transform.position.y + towerStep, transform.position.z);
	}

	public void moveTowerOutScreen(){
		transform.position = new Vector3(transform.position.x, transform.position.y - 1000, transform.position.z);
	}
}
