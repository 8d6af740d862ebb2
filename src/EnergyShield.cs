/*
 * Counter of the shield, on the image imgEnergyShield. The shield pick-up sets startenergyShield (the image
 * fills). Each hit the shield takes (and each frame the dot is down) takes one step off; at 0 the shield
 * goes: the dot loses it, its image imgShield hides, and the lost voice plays if it was on.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyShield : MonoBehaviour {

	public bool startenergyShield;

	private Image imgEnergyShield;
	private bool isCharged;
	private float decrementHit = 0.25f;

	void Start () 
	{
		imgEnergyShield = GetComponent<Image>();
		imgEnergyShield.fillAmount = 0;
	}
	
	void Update () 
	{
		if(startenergyShield)
		{
			if(!isCharged)
			{
				imgEnergyShield.fillAmount = 1;
				isCharged = true;
			}
		}
		else
		{
			imgEnergyShield.fillAmount = 0;
			isCharged = false;
		}
	}
	
	public void setDecrementEnergyShield()
	{
		imgEnergyShield.fillAmount -= decrementHit;
		
		if(imgEnergyShield.fillAmount <= 0)
		{
			imgEnergyShield.fillAmount = 0;
			startenergyShield = false;
			shieldLost();
		}
	}
	
	private void shieldLost()
	{
		DotController dot = GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>();
		if(dot.isShieldActive)
		{
			dot.isShieldActive = false;
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateVoiceEffect(GameConstants.VOICE_SHIELD_LOST,0.5f);
		}
		GameObject.Find(GameConstants.OBJ_SHIELD).transform.localScale = new Vector3(0,0,0);
	}
}
