/*
 * Plays the ending sequence once activateEnding is set. On its first active frame it lowers the
 * music volume and starts the ending track. It then either steps through the ending sprites and
 * credit captions on a timer or, for a section end, stays on the current step. manageEnding runs
 * every frame and owns the step counter, and positionText reads that step to pick the caption,
 * move it, and at step 8 clear isFade on the title button's TgoTitle.
 */
using UnityEngine;
using UnityEngine.UI;

public class TEnding : MonoBehaviour {

	/// <summary>
	/// Ending images indexed by stepEnding; Start shows index 0, so the array needs at least one
	/// entry.
	/// </summary>
	public  Sprite[] sprites;
	private Image imgEnding;
	private Text txtDescription;
	/// <summary>
	/// Nothing runs until this is true, and this class never sets it back to false.
	/// </summary>
	public  bool activateEnding;
	/// <summary>
	/// Seconds since the last step change; reset to zero each time the step advances.
	/// </summary>
	float   timeEnding;
	/// <summary>
	/// Only ever increases; it selects both the sprite and the caption in positionText.
	/// </summary>
	int     stepEnding;
	/// <summary>
	/// Makes the music change happen on the first active frame only, not every frame.
	/// </summary>
	bool isStartMusic = false;
	/// <summary>
	/// When true the step never advances, so the sequence stays on its current step, which is 0
	/// unless it had already advanced, and step 0 shows Section Complete.
	/// </summary>
	public bool isEndSection = false;

	void Start () 
	{
		imgEnding = GetComponent<Image>();
		txtDescription = GetComponentInChildren<Text>();
		imgEnding.sprite = sprites[0];
	}

	void Update () 
	{
		manageEnding();
	}

	void manageEnding()
	{
		if(activateEnding)
		{
			if(!isStartMusic)
			{
				GameObject.Find(GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker>().setVolume(0.6f);
				GameObject.Find(GameConstants.OBJ_MUSIC_TRACK).GetComponent<MusicTracker>().playMusic(GameConstants.MUSIC_END,true);
				isStartMusic = true;
			}


			if(!isEndSection)
			{
				transform.position = new Vector2(Screen.width/2,Screen.height/2);

				// Each step lasts just over 10 seconds: once the timer passes 10, the step
				// advances and the timer restarts at 0, so steps 1 to 8 arrive at about 10, 20 and
				// so on up to 80 seconds.
				if(timeEnding > 10)
				{
					stepEnding++;
					// Steps past the last sprite keep the previous image, while caption steps can
					// go beyond the sprite count.
					if(stepEnding < sprites.Length)
					{
						imgEnding.sprite = sprites[stepEnding];
					}

					timeEnding = 0;
				}
				timeEnding += Time.deltaTime;
			}else{
				transform.position = new Vector2(Screen.width/2,Screen.height/2);
				// Sets the sprite for the current step every frame; stepEnding must be a valid
				// index into sprites here.
				imgEnding.sprite = sprites[stepEnding];
			}

			// Runs every active frame in both branches, so the caption offsets below build up per
			// frame, not per step.
			positionText();
		}
	}
	
	void positionText()
	{
		// Each case moves the caption's local position by a fixed amount every frame, so the text
		// drifts: at 60 frames per second, case 0 moves it about 60 units right over one 10-second
		// step.
		switch (stepEnding) 
		{
			case 0:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x+0.1f, txtDescription.GetComponent<RectTransform>().localPosition.y);
				if(isEndSection)
				{
					txtDescription.text = "Section Complete";
				}else{
					txtDescription.text = "To be Continued...";
				}
			break;

			case 1:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x-0.1f, txtDescription.GetComponent<RectTransform>().localPosition.y+0.2f);
				txtDescription.text = "Game concept: Jordan Vale";
				break;

			case 2:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x+0.1f, txtDescription.GetComponent<RectTransform>().localPosition.y-0.2f);
				txtDescription.text = "Code: Jordan Vale";
				break;

			case 3:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x+0.2f, txtDescription.GetComponent<RectTransform>().localPosition.y+0.2f);
				txtDescription.text = "Graphics: Jordan Vale";
				break;

			case 4:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x+0.2f, txtDescription.GetComponent<RectTransform>().localPosition.y+0.2f);
				txtDescription.text = "Music intro,session 1 and boss 2: Jordan Vale";
				break;

			case 5:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x, txtDescription.GetComponent<RectTransform>().localPosition.y+0.2f);
				txtDescription.text = "Music boss 1: Nebula by Alex Stone";
				break;

			case 6:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x, txtDescription.GetComponent<RectTransform>().localPosition.y+0.2f);
				txtDescription.text = "Music session 2: Psychotrance 2049 by Sam Reed";
				break;

			case 7:
			txtDescription.GetComponent<RectTransform>().localPosition = new Vector2(txtDescription.GetComponent<RectTransform>().localPosition.x, txtDescription.GetComponent<RectTransform>().localPosition.y-0.2f);
				txtDescription.text = "Thank you for playing my game \n support me with a small donate for new episodes \n visit game page on http://game-page.example/p/shebefreedesktop.html";
				// Runs after any sprite swap in manageEnding in the same frame, so step 7 shows
				// the first sprite whatever sprites[7] holds.
				imgEnding.sprite = sprites[0];
				break;

			case 8:
				// Needs the go-to-title object to have at least one TgoTitle below it, and only
				// the first one found is changed; steps above 8 match no case and leave the text
				// as it was.
				TgoTitle[] btn = GameObject.Find(GameConstants.OBJ_BTN_GO_TO_TITLE).GetComponentsInChildren<TgoTitle>();
				btn[0].isFade = false;
				break;
		}
	}
}
