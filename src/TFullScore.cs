/*
 * Shows the running score and fades it, together with the energy label, in or out by 0.1 alpha per
 * frame according to isFade. Each frame it also copies the total into the achievement panel's
 * score when that panel exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class TFullScore : MonoBehaviour {

	public bool isFade=false;
	/// <summary>
	/// Starts at 0, so both texts begin invisible and take about ten frames to fade in.
	/// </summary>
	private float alfaColor;
	private Text txtFullScore, txtLabelEnergy;
	public  long fullPoint;
	
	void Start () 
	{
		txtFullScore = GetComponent<Text>();
		txtLabelEnergy =  GameObject.Find(GameConstants.TXT_ENERGY_LABEL).GetComponent<Text>();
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
		
		txtFullScore.color = new Color(txtFullScore.color.r, txtFullScore.color.g, txtFullScore.color.b, alfaColor); 
		txtLabelEnergy.color = new Color(txtLabelEnergy.color.r, txtLabelEnergy.color.g, txtLabelEnergy.color.b, alfaColor); 

		// Looked up by name every frame; when the panel is absent the score is not copied.
		if(GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT) != null)
		{
			GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().score=fullPoint;
		}
	}
	
	public void setPoint(long ifullpoint)
	{
		// Adds rather than replaces: 100 followed by 20 shows Score 120.
		fullPoint += ifullpoint;
		txtFullScore.text = string.Concat("Score "+fullPoint);
	}
	
	public void resetPoint()
	{
		fullPoint = 0;
		txtFullScore.text = string.Concat("Score "+fullPoint);
	}
}
