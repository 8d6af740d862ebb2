/*
 * Grows an explosion when ID is nonzero. Start collapses the object to zero scale, and each frame
 * every axis's growth step rises by a random 0.01 to 0.05, so the object swells faster over time;
 * ID 0 leaves it alone.
 */
using UnityEngine;

public class Explosion1 : MonoBehaviour {

	public int ID;

	private float incrementScaleX;
    private float incrementScaleY;
    private float incrementScaleZ;


    void Start() {

        if (ID != 0)
        {
            transform.localScale = new Vector3(0, 0, 0);
        }       
    }


	// Update is called once per frame
	void Update () {



		if (ID != 0)
        {
            executeExplosion();
        }
       
	}


	private void executeExplosion(){
		incrementScaleX += Random.Range(0.01f, 0.05f);
		incrementScaleY += Random.Range(0.01f, 0.05f);
		incrementScaleZ += Random.Range(0.01f, 0.05f);


		transform.localScale += new Vector3 (incrementScaleX, incrementScaleY, incrementScaleZ);

    }

}
