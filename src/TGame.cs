using UnityEngine;

public class TGame : MonoBehaviour {
	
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
