/*
 * Fades the retry text in or out by 0.1 alpha per frame according to isFade, and sets the retry
 * button image's fill to the same value, so the button fills as the text appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class TRetry : MonoBehaviour {

	public bool isFade=false;
	private float alfaColor;
	private Text txtRetry;
	private Image imagebtn;

	
	void Start () 
	{
		txtRetry = GetComponent<Text>();
		imagebtn = GameObject.Find(GameConstants.OBJ_BTNRETRY).GetComponent<Image>();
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
		
		txtRetry.color = new Color(txtRetry.color.r, txtRetry.color.g, txtRetry.color.b, alfaColor); 
		imagebtn.fillAmount = alfaColor;
	}
}
