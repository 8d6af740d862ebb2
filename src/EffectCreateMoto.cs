/*
 * While activateEffect is set, this places the object named effectPivotCreateMoto 1 unit above the
 * hero and 0.5 lower on Z, then swings this object 25 degrees per frame around it about the
 * negative X axis; otherwise, it parks the pivot a million units below the origin.
 */
using UnityEngine;

public class EffectCreateMoto : MonoBehaviour {

    private GameObject tpivot;
    public bool activateEffect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (activateEffect)
        {
            GameObject.Find("effectPivotCreateMoto").transform.position = new Vector3(GameObject.Find(GameConstants.OBJ_DOT).transform.position.x,
                                                                                        GameObject.Find(GameConstants.OBJ_DOT).transform.position.y + 1.0f,
                                                                                        GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 0.5f);
            rotateEffect(25f);
        }
        else
        {
            GameObject.Find("effectPivotCreateMoto").transform.position = new Vector3(0, -1000000, 0);
        }
	}


    private void rotateEffect(float rotationGAP)
    {
        // The pivot is looked up once here and cached, though Update still finds it by name on
        // every frame.
        if (tpivot == null)
        {
            tpivot = GameObject.Find("effectPivotCreateMoto");
            
        }
        transform.RotateAround(tpivot.transform.position, Vector3.left, rotationGAP);

    }
}
