/*
 * The trophy pop-up, on imgPopUpArchiviement. It shows a message in its child Text for a few seconds,
 * then hides; a warning shows in red. A message that comes while another shows waits its turn.
 */
using System.Collections.Generic;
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
	private Queue<KeyValuePair<string,bool>> waitingMessages = new Queue<KeyValuePair<string,bool>>();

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
				if(waitingMessages.Count > 0)
				{
					KeyValuePair<string,bool> next = waitingMessages.Dequeue();
					showMessage(next.Key, next.Value);
				}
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
		if(showPopUp)
		{
			waitingMessages.Enqueue(new KeyValuePair<string,bool>(msg, warning));
			return;
		}
		message = msg;
		isWarning = warning;
		timeShowPopUp = 0;
		showPopUp = true;
	}
}
