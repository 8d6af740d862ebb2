using UnityEngine;

public class TutorialObject : MonoBehaviour 
{
	//How fast the tutorial moves
	public float speed;

    //If this tutorial is active and running in the game, you need to change this value
    public bool isTutorial;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (isTutorial) 
		{
			moveTutorial();
		}

	}

	public void setTutorialMessage(string txtMessage)
	{
		GetComponent<TextMesh>().text = txtMessage;

	}
	
	void moveTutorial()
	{
		transform.position += Vector3.back * speed;

	}

	//If you set the x,y,z before the Tutorial is started, it won't move, it will stay in such position
	public void positionTutorial(float x, float y, float z)
	{
		if (!isTutorial)
		{
			transform.position = new Vector3 (x, y, z );
		}
    }

	//Moves the tutorial out of sight
	public void hideTutorial()
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y + 1000 , transform.position.z );
	}
}
