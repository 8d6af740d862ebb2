/*
 * Runs the splash sequence and then loads the scene for the saved section. Start reads the saved
 * section into the persistent TSections object unless the game is returning from a session, and
 * keeps the screen awake. Update advances one fade stage per frame: the logo fades in, then the
 * first disclaimer, then both fade out. The second disclaimer then fades in and back out while the
 * background dims to half and the loading text appears. Loading begins when this sequence ends or
 * after 25 seconds. It begins at once if objects with the game tag exist; those objects are
 * destroyed first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loader : MonoBehaviour {

	private float timeWaitDisclaimer = 0;
	
	private AsyncOperation async;
	
	private float colorAlphaLogo;
	private float colorAlphaTxtDisclaimer;
	private float colorAlphaTxtDisclaimer2;
	private float colorAlphaTxtLoading;
	private float colorAlphaBackGround = 1;
	
	private CanvasRenderer imgLogo;
	private CanvasRenderer imgBackGround;
	
	private Text txtDisclaimer;
	private Text txtDisclaimer2;
	private Text txtLoading;
	
	private bool hideLogo = false;
	private bool hideProgrammer = false;
	
	private bool bStartLoading = false;
	
	// Use this for initialization
	void Start () {
		
		timeWaitDisclaimer = 0;

		imgLogo = GameObject.Find (GameConstants.IMG_LOGO).GetComponent<CanvasRenderer>();
		imgBackGround = GameObject.Find (GameConstants.IMG_BACKGROUND_DISCLAIMER).GetComponent<CanvasRenderer>();
		txtDisclaimer = GameObject.Find (GameConstants.TXT_DISCLAIMER).GetComponent<Text>();
		txtDisclaimer2 = GameObject.Find (GameConstants.TXT_DISCLAIMER2).GetComponent<Text>();
		txtLoading = GameObject.Find (GameConstants.TXT_LOADING).GetComponent<Text>();
		
		colorAlphaLogo = 0;
		colorAlphaBackGround = 1;
		colorAlphaTxtDisclaimer = 0;
		colorAlphaTxtDisclaimer2 = 0;
		colorAlphaTxtLoading = 0;

		// On a fresh launch, reads the stored data with a trophy array sized to the achievement
		// count, then copies the saved section so the switch in Update loads it.
		if (!GameObject.Find (GameConstants.OBJ_SECTIONS).GetComponent<TSections> ().isBackSession) {
						SaveAndLoadStatusController dataStatus = new SaveAndLoadStatusController ();
						ArchiviementControl archiviementControl = new ArchiviementControl ();
						int dim = archiviementControl.numArchiviement;
						bool[] archiviement = new bool[dim];
						dataStatus.trofeiStatus = archiviement;

						dataStatus.readDataInfo ();
						int session = dataStatus.session;
						GameObject.Find (GameConstants.OBJ_SECTIONS).GetComponent<TSections> ().actualSection = session;
				}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	
	void Update(){
		
		// Each stage moves alpha by 0.01 per frame, so a full fade takes about 100 frames; the
		// background step of 0.001 from 1 down to 0.5 takes about 500.
		if (hideLogo == false) {
			if (colorAlphaLogo < 1) {
				colorAlphaLogo += 0.01f;
			} else {
				if (colorAlphaTxtDisclaimer < 1) {
					colorAlphaTxtDisclaimer += 0.01f;
				} else {
					hideLogo = true;
				}
			}
		} else {
			if (colorAlphaLogo > 0) {
				colorAlphaLogo -= 0.01f;
			}
			if (colorAlphaTxtDisclaimer > 0) {
				colorAlphaTxtDisclaimer -= 0.01f;
			}
			
			if (colorAlphaLogo <=0 && colorAlphaTxtDisclaimer <= 0) {
				if (hideProgrammer == false) {
					if (colorAlphaTxtDisclaimer2 < 1) {
						colorAlphaTxtDisclaimer2 += 0.01f;
					} else {
						hideProgrammer = true;
					}
				} else {
					// Widens the main camera's view by 0.02 per frame while the second disclaimer
					// fades out.
					GameObject.Find ("Main Camera").GetComponent<Camera>().fieldOfView = GameObject.Find ("Main Camera").GetComponent<Camera>().fieldOfView + 0.02f;
					colorAlphaTxtDisclaimer2 -= 0.01f;
					//iniza la schermata di caricamento del gioco
					if (colorAlphaBackGround > 0.5) {
						colorAlphaBackGround -= 0.001f;
						
					} else {
						if (colorAlphaTxtLoading < 1) {
							colorAlphaTxtLoading += 0.01f;
						} else {
							bStartLoading = true;
						}
					}
				}
			}
		}
		
		imgLogo.SetAlpha(colorAlphaLogo);
		imgBackGround.SetAlpha (colorAlphaBackGround);
		
		txtDisclaimer.color = new Color(txtDisclaimer.color.r,txtDisclaimer.color.g,txtDisclaimer.color.b,colorAlphaTxtDisclaimer);
		txtDisclaimer2.color = new Color(txtDisclaimer2.color.r,txtDisclaimer2.color.g,txtDisclaimer2.color.b,colorAlphaTxtDisclaimer2);
		txtLoading.color = new Color(txtLoading.color.r,txtLoading.color.g,txtLoading.color.b,colorAlphaTxtLoading);
		
		
		// Tagged objects left over from an earlier scene are destroyed, and their presence skips
		// the splash straight to loading.
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(GameConstants.GAME_TAG);
		foreach(GameObject gameObj in gameObjects) {
			if(gameObj != null){
				GameObject.Destroy(gameObj);
				bStartLoading = true;
				colorAlphaTxtLoading = 1;
				txtLoading.color = new Color(txtLoading.color.r,txtLoading.color.g,txtLoading.color.b,colorAlphaTxtLoading);
			}
		} 
		
		if(timeWaitDisclaimer < 25 && bStartLoading == false){
			timeWaitDisclaimer += Time.deltaTime;
		}else{
			// Section 0 maps to stage1 and section 2 to stageS2; any other value matches no case.
			switch(GameObject.Find (GameConstants.OBJ_SECTIONS).GetComponent<TSections> ().actualSection){
				
				case 0:
					SyncLoadLevel("stage1");
					break;
				
				case 2:
					SyncLoadLevel("stageS2");
					break;
				
			}
		}
	}
	
	/// <summary>
	/// Syncs the load level.
	/// </summary>
	/// <param name="levelName">Level name.</param>
	private void SyncLoadLevel(string levelName)
	{
		// Starts the async scene load and then destroys this loader object, so the load is
		// requested only once.
		async = Application.LoadLevelAsync(levelName);
		Load();
		GameObject.Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Load this instance.
	/// </summary>
	private IEnumerator Load()
	{
		yield return async;
	}

}
