/*
 * Shows the level message given to setMessage and fades it in or out by 0.1 alpha per frame
 * according to isFade, starting fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class TLevel : MonoBehaviour {

	public bool isFade=false;
	private float alfaColor;
	private Text txtLevel;
	
	void Start () 
	{
		txtLevel = GetComponent<Text>();
	}
	
	public void setMessage(string txtMessage)
	{
		txtLevel.text = txtMessage;
	}
	
	void Update () 
	{
		if(isFade)
		{
			if(alfaColor>0)
			{
				alfaColor-=0.1f;
			}
		}else{
			if(alfaColor<1)
			{
				alfaColor+=0.1f;
			}
		}
		
		txtLevel.color = new Color(txtLevel.color.r, txtLevel.color.g, txtLevel.color.b, alfaColor);
	}
}
