/*
 * Each call eases the renderer's "_TintColor" part way toward one of two fixed colours, chosen by
 * pingpong; Start must cache the renderer before any call.
 */
using UnityEngine;

public class BossWallColor : MonoBehaviour {

    private bool pingpong = false;
    private float timeChangeColor;
    private Renderer rend;
    private float changingSpeedColor = 0.5f;
    // Use this for initialization
    void Start () {
        rend = GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void Update () {
		changeColor();
    }


    void changeColor()
    {
        if (!pingpong)
        {
            // At 60 fps t is about 0.0083, so each call closes under 1% of the remaining gap.
            rend.material.SetColor("_TintColor", Color.Lerp(rend.material.GetColor("_TintColor"), new Color(5f, 5.19f, 5f, 0.5f), Time.deltaTime * changingSpeedColor));
        }
        else
        {
            rend.material.SetColor("_TintColor", Color.Lerp(rend.material.GetColor("_TintColor"), new Color(2f, 2.19f, 1f, 3.5f), Time.deltaTime * changingSpeedColor));
        }
    }
}
