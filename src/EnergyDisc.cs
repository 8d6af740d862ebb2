/*
 * Counter of the spinner discs, on the image imgEnergyDisc. DotController sets startenergyDisc when it
 * shows the discs (the image fills) and clears it when they go (the image empties). Each disc launch takes
 * one step off; once it is at 0 and the launched discs are back beside the dot, the dot loses the spinner.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyDisc : MonoBehaviour {

	public bool startenergyDisc;

	private Image imgEnergyDisc;
	private DotController dot;
	private bool isCharged;
	private float decrementLaunch = 0.125f;

	void Start () 
	{
		imgEnergyDisc = GetComponent<Image>();
		imgEnergyDisc.fillAmount = 0;
		dot = GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>();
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
			else if(imgEnergyDisc.fillAmount <= 0 && dot.isSpinnerActive &&
			        !GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<DiscLeftController>().isLaunch &&
			        !GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<DiscLeftController>().isLaunch)
			{
				dot.isSpinnerActive = false;
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateVoiceEffect(GameConstants.VOICE_SPINDISC_LOST,0.5f);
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
			}
		}
	}
}
