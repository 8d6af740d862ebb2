using UnityEngine;

public class swordPowerUp : MonoBehaviour 
{
	//An ID of 0 keeps the item still
	public int ID;

	//How fast the object moves it self
	public float speed;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		moveObjectSword ();
	}


	
	void moveObjectSword()
	{
		if (ID!=0) 
		{
			transform.position += Vector3.back * speed;
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y + 5, transform.rotation.eulerAngles.z);
			if(transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z + 30)
			{
				Destroy(this.gameObject);
			}
		}
	}
	
	//When the player is touching one of these items with his hands the sword will do much more damage
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == GameConstants.DOT_TAG)
		{
			//The powerup will be moved below the stage
			transform.position = new Vector3(transform.position.x, transform.position.y - 1000, transform.position.z);

			//Active the sword for this session
			GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().isSwordActive = true;

			//Activate the sword
			GameObject.Find(GameConstants.OBJ_ENERGY_SWORD).GetComponent<EnergySword>().startenergysword = true;

			//Sound of the sword
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_SWORD_SLICE,0.2f);
			
			//Voice for the sword
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateVoiceEffect(GameConstants.VOICE_SWORD,0.5f);

		}
	}
}
