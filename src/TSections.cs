using UnityEngine;

public class TSections : MonoBehaviour {

	//section
	public int actualSection = 0;
	public bool isContinue = false;
	public bool isBackSession = false;



	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void Awake() {
		DontDestroyOnLoad(transform.root.gameObject);
	}
}
