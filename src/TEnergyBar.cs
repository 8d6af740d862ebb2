/*
 * Uses an Image's fill amount as an energy gauge from 0 to 1: charge calls raise it, energyStatus
 * changes it only between start and stop calls, and isEnergyFinish reports an empty gauge while
 * started.
 */
using UnityEngine;
using UnityEngine.UI;

public class TEnergyBar : MonoBehaviour {
	float _energy;
	private bool isEnergyStart = false;
	private Image imgEnergy;
	
	void Start () 
	{
		isEnergyStart = false;
		imgEnergy = GetComponent<Image>();
		_energy = 0;
		imgEnergy.fillAmount = _energy;
	}
	
	void Update () 
	{
		
	}
	
	public void chargeEnergyBarFULL()
	{
		imgEnergy.fillAmount = 1;
	}
	
	public void chargeEnergyBar()
	{
		if(imgEnergy.fillAmount < 1)
		{
			// Each call adds 0.05, so twenty calls fill an empty bar.
			imgEnergy.fillAmount += 0.05f;
		}else{
			imgEnergy.fillAmount = 1f;
		}
	}
	
	public void setEnergyStatusStart()
	{
		isEnergyStart = true;
	}
	
	public void setEnergyStatusStop()
	{
		isEnergyStart = false;
	}
	
	public bool isEnergyFinish()
	{
		// An empty bar counts as finished only while started.
		if(imgEnergy.fillAmount <= 0 && isEnergyStart)
		{
			return true;
		}
		
		return false;
		
	}
	
	public void energyStatus(float decr)
	{
		if(isEnergyStart)
		{
			// A negative decr drains the bar; for example 0.03 plus -0.05 gives -0.02, which is
			// then set to 0.
			imgEnergy.fillAmount +=decr;
			
			if(imgEnergy.fillAmount >1)
			{
				imgEnergy.fillAmount =1;
			}else if(imgEnergy.fillAmount <=0)
			{
				imgEnergy.fillAmount =0;
			}
		}
	}

}
