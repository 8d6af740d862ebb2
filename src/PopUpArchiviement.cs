/*
 * The trophy pop-up, on imgPopUpArchiviement. It shows a message in its child Text for a few seconds,
 * then hides; a warning shows in red.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpArchiviement : MonoBehaviour {

	private Text txtPopUp;
	private Color colorMessage;
	private string message;
	private bool isWarning;
	private bool showPopUp;
	private float timeShowPopUp;
	private float timeMaxShowPopUp = 4;

	void Start () 
	{
		txtPopUp = GetComponentsInChildren<Text>()[0];
		colorMessage = txtPopUp.color;
		transform.localScale = new Vector3(0,0,0);
	}
	
	void Update () 
	{
		if(showPopUp)
		{
			transform.localScale = new Vector3(1,1,1);
			txtPopUp.text = message;
			if(isWarning)
			{
				txtPopUp.color = Color.red;
			}
			else
			{
				txtPopUp.color = colorMessage;
			}
			if(timeShowPopUp > timeMaxShowPopUp)
			{
				showPopUp = false;
				timeShowPopUp = 0;
				transform.localScale = new Vector3(0,0,0);
			}
			else
			{
				timeShowPopUp += Time.deltaTime;
			}
		}
	}
	
	public void showTrophie(string msg)
	{
		showMessage(msg, false);
	}
	
	public void showTrophieWarning(string msg)
	{
		showMessage(msg, true);
	}
	
	private void showMessage(string msg, bool warning)
	{
		message = msg;
		isWarning = warning;
		timeShowPopUp = 0;
		showPopUp = true;
	}
}
