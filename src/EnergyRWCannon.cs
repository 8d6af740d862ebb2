/*
 * Counter of the moto cannons, on the image imgEnergyRWBike. Once startenergycannon is set and maxCharge is
 * not, it fills up and sets maxCharge. Each frame the moto fires takes a small step off; at 0 the cannons
 * go off (DotMoto.activateCannon) and the counter waits for the next start.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyRWCannon : MonoBehaviour {

	public bool maxCharge;
	public bool startenergycannon;

	private Image imgEnergyCannon;
	private float decrementShoot = 0.004f;

	void Start () 
	{
		imgEnergyCannon = GetComponent<Image>();
		imgEnergyCannon.fillAmount = 0;
	}
	
	void Update () 
	{
		if(startenergycannon && !maxCharge)
		{
			imgEnergyCannon.fillAmount = 1;
			maxCharge = true;
		}
	}
	
	public void setDecrementEnergyCannon()
	{
		if(startenergycannon && maxCharge)
		{
			imgEnergyCannon.fillAmount -= decrementShoot;
			
			if(imgEnergyCannon.fillAmount <= 0)
			{
				imgEnergyCannon.fillAmount = 0;
				startenergycannon = false;
				maxCharge = false;
				GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon = false;
				GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateVoiceEffect(GameConstants.VOICE_CANNON_LOST,0.5f);
			}
		}
	}
}
