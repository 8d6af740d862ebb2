using UnityEngine;

public class floorController : MonoBehaviour {

    public bool isReposition;
    
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "MARKER")
        {
            isReposition = true;
        }


    }
}
