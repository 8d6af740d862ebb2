/*
 * Counter of the sword, on the image imgEnergySword. swordPowerUp sets startenergysword when the sword is
 * taken (the image fills), DotController clears it when the sword goes (the image empties). Each sword hit
 * on the QBorg boss takes one step off; at 0 the dot loses the sword.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergySword : MonoBehaviour {

	public bool startenergysword;

	private Image imgEnergySword;
	private bool isCharged;
	private float decrementHit = 0.0625f;

	void Start () 
	{
		imgEnergySword = GetComponent<Image>();
		imgEnergySword.fillAmount = 0;
	}
	
	void Update () 
	{
		if(startenergysword)
		{
			if(!isCharged)
			{
				imgEnergySword.fillAmount = 1;
				isCharged = true;
			}
		}
		else
		{
			imgEnergySword.fillAmount = 0;
			isCharged = false;
		}
	}
	
	public void setDecrementEnergySword()
	{
		if(startenergysword && imgEnergySword.fillAmount > 0)
		{
			imgEnergySword.fillAmount -= decrementHit;
			
			if(imgEnergySword.fillAmount <= 0)
			{
				imgEnergySword.fillAmount = 0;
				GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().isSwordActive = false;
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateVoiceEffect(GameConstants.VOICE_SWORD_LOST,0.5f);
			}
		}
	}
}
