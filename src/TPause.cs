/*
 * The pause screen, on imgPauseScreen. It shows while activatePauseScreen is set (TapController.showPause),
 * with game time stopped (Time.timeScale 0), and hides otherwise; resuming hides it and lets time and the
 * engine run again.
 */
using UnityEngine;

public class TPause : MonoBehaviour {

	public bool activatePauseScreen;

	private EngineController engine;

	void Start () 
	{
		engine = GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
		transform.localScale = new Vector3(0,0,0);
	}
	
	void Update () 
	{
		if(activatePauseScreen)
		{
			transform.localScale = new Vector3(1,1,1);
			Time.timeScale = 0;
		}
		else
		{
			transform.localScale = new Vector3(0,0,0);
		}
	}
	
	public void setDisactivatePauseScreen()
	{
		activatePauseScreen = false;
		transform.localScale = new Vector3(0,0,0);
		Time.timeScale = 1;
		engine.isPauseGame = false;
	}
}
