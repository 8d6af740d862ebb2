/*
 * Keeps the hero asleep. Start closes the eyes on all three face materials, and each frame Update
 * turns the hero 0.1 degrees about Y, then keeps the slowed sleep clip playing while the state
 * stays 0.
 */
using UnityEngine;

public class dotLoader : MonoBehaviour {

	public int animationState;

	private Animation dotAnim;


	public Material[] materials;

	public Texture[] textures;

	
	// Use this for initialization
	void Start () {
		animationState = GameConstants.DOT_STATE_SLEEP;


		dotAnim = GetComponent<Animation>();


		materials[GameConstants.DOT_MATERIAL_FACE_1].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_CLOSE];
		materials[GameConstants.DOT_MATERIAL_FACE_2].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_CLOSE];
		materials[GameConstants.DOT_MATERIAL_FACE_3].mainTexture = textures[GameConstants.DOT_TEXTURE_EYE_CLOSE];



    }
	
	// Update is called once per frame
	void Update () {
		// The turn is per frame, not per second, so the spin rate follows the frame rate: at 60
		// fps it comes to 6 degrees a second.
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y - 0.1f , transform.rotation.eulerAngles.z);



		manageAnimation();

    }

	private void manageAnimation()
	{
		switch(animationState)
		{
		case 0:
			dotSleep();
			break;
		}//end switch
	}


	private void dotSleep(){
		dotAnim[GameConstants.DOT_SLEEP].speed = GameConstants.DOT_SLEEP_SPEED / 2.0f;
		// Play restarts the clip only once it has stopped, so it is not reset on every frame.
		if (!dotAnim.IsPlaying (GameConstants.DOT_SLEEP)) {
			dotAnim.Play (GameConstants.DOT_SLEEP);
		}
    }

}
