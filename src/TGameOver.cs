/*
 * Fades the game-over text in while isFade is false and out while it is true, changing alpha by
 * 0.1 per frame from an invisible start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TGameOver : MonoBehaviour {

	public bool isFade=false;
	private float alfaColor;
	private Text txtGameOver;
	
	void Start () 
	{
		txtGameOver = GetComponent<Text>();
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
		
		txtGameOver.color = new Color(txtGameOver.color.r, txtGameOver.color.g, txtGameOver.color.b, alfaColor); 
	}
}
