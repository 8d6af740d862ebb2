/*
 * Each frame, moves alfaColor in steps of 0.1 toward 0 when isFade is set and toward 1 otherwise,
 * then applies it as both the text's alpha and the go-to-title image's fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class TgoTitle : MonoBehaviour {

	
	public bool isFade;
	/// <summary>
	/// Defaults to 0, so the label and image fill in over about ten frames unless isFade is set.
	/// </summary>
	float alfaColor;
	
	Text txtRetry;
	
	Image imagebtn;
	
	// Use this for initialization
	void Start () {
	
		txtRetry = GetComponent<Text>();
		imagebtn = GameObject.Find(GameConstants.OBJ_BTN_GO_TO_TITLE).GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isFade)
		{
			if(alfaColor > 0)
			{
				alfaColor-=0.1f;
			}
		}
		else
		{
			if(alfaColor < 1)
			{
				alfaColor+=0.1f;
			}
		}
		
		txtRetry.color = new Color(txtRetry.color.r,txtRetry.color.g,txtRetry.color.b,alfaColor);
		imagebtn.fillAmount = alfaColor;
	}
	
}
