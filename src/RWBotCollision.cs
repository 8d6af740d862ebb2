/*
 * Caches the engine controller found by object name when the object starts; Update does nothing.
 */
using UnityEngine;

public class RWBotCollision : MonoBehaviour {

	private EngineController    engineScript;
	
	void Start () {
		engineScript = (EngineController)GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();		
	}
	
	void Update () {
	   
	}
	
}
