using UnityEngine;

public class TunnelKBorg : MonoBehaviour
{

	//We wait until the tunnel is deployed in the map
	public bool isInStage;

	//When it's active, the tunnel moves along the stage
	public bool activateTunnelKBorg;

	//How fast the tunnel moves
	public float speed;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

		if (activateTunnelKBorg) 
		{
			moveTunnel();
		}
	
	}

    void moveTunnel() 
	{
		transform.position += Vector3.back * speed;
	}

	public void activateTunnel() 
	{
		if (!activateTunnelKBorg)
		{
			transform.position = new Vector3(GameObject.Find(GameConstants.OBJ_DOT).transform.position.x,
			                                 GameObject.Find(GameConstants.OBJ_DOT).transform.position.y,
			                                 GameObject.Find(GameConstants.OBJ_DOT).transform.position.z - 10000);
			activateTunnelKBorg = true;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == GameConstants.DOT_TAG)
		{
			isInStage = true;
		}
	}

	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == GameConstants.DOT_TAG)
		{
			isInStage = true;
		}
	}
}
