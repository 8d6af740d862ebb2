/*
 * The trophies panel, on panelArchiviement (hidden until TapController.showArchiviementPanel shows it).
 * Other scripts feed it the score and the counts; each trophy reached lights its image in the panel, pops
 * up once and is saved. Trophies saved before light at Start and do not pop up again. numberLives are the
 * retries left: each game over uses one; at a game over with none left the retry button hides and the
 * video-reward button shows (GVideoRewardBased's reward gives new lives and swaps them back).
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchiviementControl : MonoBehaviour {

	public int numArchiviement = 6;

	public float score;
	public int enemyDestroyed;
	public int enemyRWBotDestroyed;
	public bool session1Complete;
	public bool session2Complete;
	public bool isADSvideoView;
	public int numberLives = 4;

	//One image per trophy, in the order of trophyNames
	public Image[] imgTrophies;

	private float scoreGoal = 50000;
	private int enemyDestroyedGoal = 20;
	private int enemyRWBotDestroyedGoal = 10;

	private string[] trophyNames = {"Score 50000", "20 enemies destroyed", "10 RW bots destroyed", "Section 1 complete", "Section 2 complete", "Video watched"};
	private bool[] trophyWon;
	private Color colorWon = new Color(1,1,1,1);
	private Color colorLocked = new Color(1,1,1,0.2f);

	private PopUpArchiviement popUp;
	private EngineController engine;
	private bool isGameOverCounted;

	void Start () 
	{
		popUp = GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).GetComponent<PopUpArchiviement>();
		engine = GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
		
		SaveAndLoadStatusController dataStatus = new SaveAndLoadStatusController();
		dataStatus.trofeiStatus = new bool[numArchiviement];
		dataStatus.readDataInfo();
		trophyWon = dataStatus.trofeiStatus;
		
		for(int i = 0; i < numArchiviement; i++)
		{
			if(trophyWon[i])
			{
				imgTrophies[i].color = colorWon;
			}
			else
			{
				imgTrophies[i].color = colorLocked;
			}
		}
		
		transform.localScale = new Vector3(0,0,0);
		GameObject.Find(GameConstants.BTN_VIDEOREWARD).transform.localScale = new Vector3(0,0,0);
	}
	
	void Update () 
	{
		checkTrophy(0, score >= scoreGoal);
		checkTrophy(1, enemyDestroyed >= enemyDestroyedGoal);
		checkTrophy(2, enemyRWBotDestroyed >= enemyRWBotDestroyedGoal);
		checkTrophy(3, session1Complete);
		checkTrophy(4, session2Complete);
		checkTrophy(5, isADSvideoView);
		
		manageLives();
	}
	
	private void checkTrophy(int trophy, bool isReached)
	{
		if(isReached && !trophyWon[trophy])
		{
			trophyWon[trophy] = true;
			imgTrophies[trophy].color = colorWon;
			popUp.showTrophie("Trophy: " + trophyNames[trophy]);
			
			SaveAndLoadStatusController dataStatus = new SaveAndLoadStatusController();
			dataStatus.trofeiStatus = new bool[numArchiviement];
			dataStatus.readDataInfo();
			dataStatus.trofeiStatus[trophy] = true;
			dataStatus.saveDataInfo();
		}
	}
	
	private void manageLives()
	{
		if(engine.showGameOver && !isGameOverCounted)
		{
			isGameOverCounted = true;
			if(numberLives > 0)
			{
				numberLives--;
			}
			else
			{
				GameObject.Find(GameConstants.OBJ_BTNRETRY).transform.localScale = new Vector3(0,0,0);
				GameObject.Find(GameConstants.BTN_VIDEOREWARD).transform.localScale = new Vector3(1,1,1);
			}
		}
		
		if(!engine.showGameOver)
		{
			isGameOverCounted = false;
		}
	}
}
