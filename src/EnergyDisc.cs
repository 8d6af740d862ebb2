/*
 * Counter of the spinner discs, on the image imgEnergyDisc. DotController sets startenergyDisc when it
 * shows the discs (the image fills) and clears it when they go (the image empties). Each disc launch takes
 * one step off; at 0 the dot loses the spinner.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyDisc : MonoBehaviour {

	public bool startenergyDisc;

	private Image imgEnergyDisc;
	private bool isCharged;
	private float decrementLaunch = 0.125f;

	void Start () 
	{
		imgEnergyDisc = GetComponent<Image>();
		imgEnergyDisc.fillAmount = 0;
	}
	
	void Update () 
	{
		if(startenergyDisc)
		{
			if(!isCharged)
			{
				imgEnergyDisc.fillAmount = 1;
				isCharged = true;
			}
		}
		else
		{
			imgEnergyDisc.fillAmount = 0;
			isCharged = false;
		}
	}
	
	public void setDecrementEnergy()
	{
		if(startenergyDisc && imgEnergyDisc.fillAmount > 0)
		{
			imgEnergyDisc.fillAmount -= decrementLaunch;
			
			if(imgEnergyDisc.fillAmount <= 0)
			{
				imgEnergyDisc.fillAmount = 0;
				GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().isSpinnerActive = false;
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateVoiceEffect(GameConstants.VOICE_SPINDISC_LOST,0.5f);
			}
		}
	}
}
