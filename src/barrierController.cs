/*
 * Eases a barrier material's "_TintColor" each frame toward one of two colors, swapping the target
 * after just over five seconds; once fadeBarrier is called, it also eases the tint toward
 * transparent black.
 */
using UnityEngine;

public class barrierController : MonoBehaviour {

    public Material material;
    public Texture texture;
    private byte colorStream;
    private bool pingPong;
    private float timeChangeColor;
    private float changingSpeedColor = 0.5f;
    private bool fadeGrid;

    // Use this for initialization
    void Start () {

        colorStream = GameConstants.BARRIER_COLOR_STREAM_BASE;
        fadeGrid = false;

    }
	
	// Update is called once per frame
	void Update ()
    {
        changeColor();

        if (fadeGrid) 
        {
            // The fade runs after changeColor and blends twenty times faster (10 versus 0.5), so
            // the tint ends up near transparent.
            material.SetColor("_TintColor", Color.Lerp(material.GetColor("_TintColor"), new Color(0, 0, 0, 0), Time.deltaTime * 10));
        }
    }

    void changeColor() 
    {
        if (!pingPong)
        {
            material.SetColor("_TintColor", Color.Lerp(material.GetColor("_TintColor"), new Color(0, 0.19f, 0, 0.5f), Time.deltaTime * changingSpeedColor));
        }
        else
        {
            material.SetColor("_TintColor", Color.Lerp(material.GetColor("_TintColor"), new Color(0, 0.19f, 0.29f, 0.5f), Time.deltaTime * changingSpeedColor));
        }

        // The frame that triggers the swap resets the timer without adding its delta.
        if (timeChangeColor > 5)
        {
            timeChangeColor = 0;
            pingPong = !pingPong;
        }
        else 
        {
            timeChangeColor += Time.deltaTime;
        }
    }

    public void fadeBarrier() 
    {
        fadeGrid = true;
    }

}
