/*
 * Declares a component whose Start and Update run no code.
 */
using UnityEngine;

public class DotMotoFirstPerson : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
