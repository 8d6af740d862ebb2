/*
 * The help timer, on the image imgTimeHelpArrow. While the dot runs unhurt the engine calls
 * activateCounter every frame and the image fills with time; once full, the help arrows ([helpMove])
 * show. resetCounter (a hit, a new level) empties the image and hides the arrows.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpCounterArrowController : MonoBehaviour {

	private Image imgTimeHelp;
	private GameObject helpMoveArrow;
	private float timeShowHelp = 10;

	void Start () 
	{
		imgTimeHelp = GetComponent<Image>();
		helpMoveArrow = GameObject.Find(GameConstants.OBJ_HELP_MOVE_ARROW);
		resetCounter();
	}
	
	public void activateCounter()
	{
		if(imgTimeHelp.fillAmount < 1)
		{
			imgTimeHelp.fillAmount += Time.deltaTime / timeShowHelp;
		}
		else
		{
			imgTimeHelp.fillAmount = 1;
			helpMoveArrow.transform.localScale = new Vector3(1,1,1);
		}
	}
	
	public void resetCounter()
	{
		imgTimeHelp.fillAmount = 0;
		helpMoveArrow.transform.localScale = new Vector3(0,0,0);
	}
}
