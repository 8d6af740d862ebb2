/*
 * Score labels with a nonzero ID copy the camera's rotation each frame, rise 0.05 units per frame,
 * and take new text through setPointText.
 */
using UnityEngine;

public class ScorePoint : MonoBehaviour {
	public int ID;
	private float incrY;
	
	
	void Start () {
	
	}


	void Update () {
	arrangeRotationCamera ();
	}

	private void arrangeRotationCamera(){
		if (ID != 0) {
						transform.rotation = Quaternion.Euler (CameraController.instance.transform.rotation.eulerAngles.x, 
			                               CameraController.instance.transform.rotation.eulerAngles.y, 
			                               CameraController.instance.transform.rotation.eulerAngles.z);
						transform.position += Vector3.up * 0.05f;

				}
		
	}
	public void setPointText(string txtValue){
	        if (ID != 0) {
	                GetComponent<TextMesh>().text = txtValue;
        }
    }
}
