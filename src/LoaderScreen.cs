/*
 * Keeps a loading image visible for one second, then lowers its alpha by 0.01 per frame and
 * shrinks it to zero scale once transparent.
 */
using UnityEngine;

public class LoaderScreen : MonoBehaviour {
	
	private float timeToFade = 0;
	private float alphaColor = 1;
	CanvasRenderer imgLoader;
	
	void Start () {
		transform.localScale = new Vector3 (1, 1, 1);
		imgLoader = GetComponent<CanvasRenderer>();
	}
	
	void Update () {
		//avviamo schermata di loading
		if(timeToFade > 1){
			if(alphaColor > 0){
				alphaColor -=0.01f;
			}else{
				transform.localScale = new Vector3 (0, 0, 0);
			}
			imgLoader.SetAlpha (alphaColor);
		}else{
			timeToFade += Time.deltaTime;
		}
	}
}
