/*
 * Drives one enemy unit: each frame it loops its move animation, fades its material between two
 * colours, advances along z towards the scene object named by OBJ_DOT, and, in alternating bursts,
 * clones a laser. Every behaviour except animation and colour is skipped when ID is 0, so that
 * instance acts as an idle template. Clicking the unit launches whichever of two discs is free at
 * it, and a disc hitting it scores points, spawns explosions and removes it. timeEnemyPresence
 * only grows while the unit is approaching, and after 25 seconds goaway sends it off.
 */
using UnityEngine;

public class ByterController : MonoBehaviour
{
	Animation byterAnim;
	public Material material;

	public int ID;
	 
	float changingSpeedColor = 0.2f;
	GameObject tpivot;
	bool pingpong;
	float timeChangeColor = 0;

	public float rotGAP;
	public bool isRotateMove = false;
	 
	public float speed = -1.5f;

	float timeShootFrequency;
	float timeShoot;
	public bool inShoot = false;

	float laserDegree = 11f;
	float laserDegreeY = 0;

	public float maxFrequencyShoot;

	bool isTargetDot = false;

	public bool goaway = false;
	 
	bool pingpongLaser = false;
	float timeEnemyPresence = 0;
	float maxTimeEnemyPresence = 25;
    IStage stage;

    // Use this for initialization
    void Start()
    {
        byterAnim = GetComponent<Animation>();
        // Length in seconds of each firing window and each pause, picked once per unit between 1
        // and 4.
        maxFrequencyShoot = (Random.Range(1f, 4f));
        timeEnemyPresence = 0;
        goaway = false;
        // Assumes an object named "stage1" carrying Stage1 exists; OnTriggerEnter uses this
        // reference.
        stage = GameObject.Find("stage1").GetComponent<Stage1>();
    }


	void createLaser()
	{ 
		// Pitch sweeps 0.5 degrees per shot between 5 and 25: from 11 it takes 12 shots to reach
		// 5, then climbs until it passes 25 at 25.5. Yaw is a random walk of up to ±1 degree per
		// shot with no bound.
		if (!pingpongLaser)
		{
			laserDegree -= 0.5f;
			laserDegreeY += Random.Range(-1f, 1f);
			if (laserDegree <= 5f)
			{
				pingpongLaser = !pingpongLaser;
			}
		}
		else
		{
			laserDegree += 0.5f;
			laserDegreeY += Random.Range(-1f, 1f);
			if (laserDegree > 25f)
			{
				pingpongLaser = !pingpongLaser;
			}
		}
		 

		// The named scene object serves as the template that each shot clones.
		GameObject laser =  GameObject.Find(GameConstants.OBJ_LASER_BYTER); 

		Vector3 pos;
		pos.x = this.transform.position.x;
		pos.y = this.transform.position.y;
		pos.z = this.transform.position.z;

		Quaternion rot = Quaternion.Euler(laserDegree, laserDegreeY, 0);

		GameObject _obj = Instantiate(laser, pos, rot);
        _obj.GetComponent<LaserByter>().isShoot = true;
	}


	void shootLaser()
	{
		//LASER CONTROLLER
		if (ID == 0)
			return;

		// Flips between firing and pausing each time maxFrequencyShoot seconds pass, so bursts and
		// silences have equal length.
		if (timeShoot > maxFrequencyShoot)
		{
			inShoot = !inShoot;
			timeShoot = 0;
		}
		timeShoot += Time.deltaTime;

		if (inShoot)
		{
			// Since timeShootFrequency only grows once per frame, the 0.01 s gate limits shots to
			// one per frame and skips a frame when frames are shorter than 0.01 s.
			if (timeShootFrequency > 0.01f)
			{
				createLaser();
				timeShootFrequency = 0;
			}

			timeShootFrequency += Time.deltaTime;
			// Requested every frame of a burst, not once per shot.
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_LASER_BEAM, 0.1f);
		}
		//LASER CONTROLLER
	}


	// Update is called once per frame
	void Update()
    {
        animByter();
        changeColor();
		 
		moveByter();
		 
		shootLaser();
		 
		// Every 5 seconds the colour target changes, which changeColor reads.
		if (timeChangeColor > 5)
		{
			pingpong = !pingpong;
			timeChangeColor = 0;
		}
		timeChangeColor += Time.deltaTime;


		if (timeEnemyPresence > maxTimeEnemyPresence)
		{
			goaway = true;
		}
    }

	void animByter()
	{
		// Restarts the loop at its configured speed whenever it has stopped, rather than relying
		// on the clip's wrap mode.
		if (!byterAnim.IsPlaying(GameConstants.BYTEN_MOVE_LOOP)){
			byterAnim[GameConstants.BYTEN_MOVE_LOOP].speed = GameConstants.BYTEN_MOVE_LOOP_SPEED;
            byterAnim.Play(GameConstants.BYTEN_MOVE_LOOP);
        }
	}


	public void rotateByter(float rotationGAP)
	{
		
        if (ID != 0)
		{
			if (this.tpivot == null)
				tpivot =  GameObject.Find(GameConstants.OBJ_MARKER_BYTEN_ENEMY);

			// Orbits about the world z axis through the marker; the marker lookup is cached on
			// first use.
			transform.RotateAround(tpivot.transform.position, Vector3.forward, rotationGAP);
		}
	}

	
    void changeColor()
    {
        if (!pingpong)
            material.SetColor("_Color", Color.Lerp(material.GetColor("_Color"), new Color(1f, 0.19f, 0f, 0), Time.deltaTime * changingSpeedColor));
        else
            material.SetColor("_Color", Color.Lerp(material.GetColor("_Color"), new Color(8f, 9.19f, 9f, 5.5f), Time.deltaTime * changingSpeedColor));
    }

	void checkDotDistance()
	{
		float distDot = Vector3.Distance(GameObject.Find(GameConstants.OBJ_DOT).transform.position, this.transform.position);

        // While leaving, speed is forced back to -1.5 and presence time stops counting.
        if (goaway)
        {
            speed = -1.5f;
            return;
        }
        timeEnemyPresence += Time.deltaTime;
		if (isRotateMove)
			rotateByter(0.5f);

		// Uses full 3D distance; the unit halts once within 25 units, until goaway restores its
		// speed.
		if (distDot < 25)
		{
			speed = 0f;
		}

    }

	void moveByter()
	{
		if (ID != 0)
		{
			if (!GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().isHIT)
			{
				// speed is applied per frame, not per second: back × -1.5 adds 1.5 to z each
				// frame, so the unit travels towards positive z.
				transform.position += Vector3.back * speed;
				checkDotDistance();
			}
			else
				transform.position += Vector3.forward * speed;
			 
			// Removes the unit once it has passed 30 units beyond the dot's z.
			if (transform.position.z > GameObject.Find(GameConstants.OBJ_DOT).transform.position.z+30)
				Destroy(gameObject);
		}
		
		
       
	}


    void OnMouseDown()
    {
		// Clicks count only while the spinner is active and the shield counter still has fill.
		if (!GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().isSpinnerActive || GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<UnityEngine.UI.Image>().fillAmount <= 0)
			return;

		// isTargetDot stops a second disc being sent at a unit already targeted; the left disc is
		// preferred, the right one used only if the left is in flight.
		if (!isTargetDot)
		{
			if (!GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<DiscLeftController>().isLaunch)
			{
				GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<DiscLeftController>().isLaunch = true;
				GameObject.Find(GameConstants.OBJ_DISC_LEFT).GetComponent<DiscLeftController>().target = this.transform;

				isTargetDot = true;

				GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().animationState = GameConstants.DOT_STATE_LAUNCH_DISC_LEFT;

                GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().energyStatus(GameConstants.DECR_ENERGY_LAUNCH_DISC);
                GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<EnergyDisc>().setDecrementEnergy();
			}

			else if (!GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<DiscLeftController>().isLaunch)
			{
				GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<DiscLeftController>().isLaunch = true;
				GameObject.Find(GameConstants.OBJ_DISC_RIGHT).GetComponent<DiscLeftController>().target = this.transform;

				GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>().animationState = GameConstants.DOT_STATE_LAUNCH_DISC_RIGHT;

				isTargetDot = true;

                GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<TEnergyBar>().energyStatus(GameConstants.DECR_ENERGY_LAUNCH_DISC);
                GameObject.Find(GameConstants.OBJ_IMG_SHIELD_COUNTER).GetComponent<EnergyDisc>().setDecrementEnergy();
			}
		}
    }

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == GameConstants.DISC_TAG)
		{
			other.gameObject.GetComponent<DiscLeftController>().returnMarker = true;
            // Recorded before the position is changed below, so the stage receives the real hit
            // location.
            stage.setLastEnemyPosition(this.transform.position.x, this.transform.position.y, this.transform.position.z);
			isTargetDot = false;

			 
			generateExplosion();

			// Drops the unit 1000 units out of view instead of destroying it at once, leaving the
			// 1 second delayed Destroy below to remove it.
			this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - 1000, this.transform.position.z);
            GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(GameConstants.POINT_FOR_ENEMY_TYPE1);
			GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_ENEMY_TYPE1);
			GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generateSoundEffect(GameConstants.SOUND_ENEMY_EXPLODE_1, 0.5f);
            if (GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT) != null)
            {
                GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl>().enemyDestroyed++;
            }
			Destroy(gameObject, 1f); 
		}
	}


	void generateExplosion()
	{
        for (int i = 0; i < 3; i++)
        {
            GameObject explosion = GameObject.Find(GameConstants.OBJ_EXPLOSION_TYPE1);

            Vector3 pos;
            pos.x = this.transform.position.x;
            pos.y = this.transform.position.y;
            pos.z = this.transform.position.z;

            Quaternion rot = Quaternion.Euler(90, 0, 0);

            GameObject _obj = Instantiate(explosion, pos, rot);

            // Three clones of the explosion template are stacked at the unit's position, turned 90
            // degrees about x, and each is removed after 2 seconds.
            _obj.GetComponent<Explosion1>().ID = 1;
        
            Destroy(_obj,2);
        }
	}


}
