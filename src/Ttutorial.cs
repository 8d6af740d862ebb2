/*
 * Shows a tutorial panel with a given message for about eight seconds. It hides the panel by
 * scaling it to zero and counts the display time in Update.
 */
using UnityEngine;

using UnityEngine.UI;

public class Ttutorial : MonoBehaviour {

	float timeShowTutorial;
	public bool showTutorial;
	Text txtTutorial;
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(0,0,0);
		txtTutorial = GameObject.Find("txtTutorialPanel").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if(showTutorial)
		{
			transform.localScale = new Vector3(1,1,1);
			// Once the accumulated time passes 8 seconds, the flag and timer reset and the panel
			// is hidden again.
			if(timeShowTutorial > 8)
			{
				showTutorial= false;
				timeShowTutorial = 0;
				transform.localScale = new Vector3(0,0,0);
			}
			else
			{
				timeShowTutorial+=Time.deltaTime;
			}
			
		}
	
	}
	
	public void showTutorialMessage(string tutorialMessage)
	{
		// Calling this again while the panel is showing replaces the text without restarting the
		// timer.
		txtTutorial.text = tutorialMessage;
		showTutorial = true;
	}
}
