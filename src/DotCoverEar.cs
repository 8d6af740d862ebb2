/*
 * Eases the renderer's material colour toward one of two target colours each frame, while Update's
 * timer flips the target every maxTimeChangeColor seconds.
 */
using UnityEngine;

public class DotCoverEar : MonoBehaviour
{
    private float timeChangeColor;
    /// <summary>
    /// False targets the start colour and true targets the end colour.
    /// </summary>
    private bool pingpong;
    private Renderer rend;
    public float endColorC;
    float changingSpeedColor = 0.5f;
    public float startColorA = 5, startColorB = 5.19f, startColorC = 5, startColorD = 0.5f,
        endColorA = 2, endColorB = 0.19f, endColorD = 0.5f, maxTimeChangeColor = 5;

    // Use this for initialization
    void Start()
    {
        //Initialize Varaibles
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        //Changes Color of the "DotCoverEar"
        changeColor();
        // The timer is tested before this frame's time is added, so the flip happens on the first
        // frame after the limit is passed.
        if (timeChangeColor > maxTimeChangeColor)
        {
            pingpong = !pingpong;
            timeChangeColor = 0;
        }
        timeChangeColor += Time.deltaTime;


    }

    //Slowly interpolates the colors of the DotCover
    void changeColor()
    {
        if (!pingpong)
        {
            // Each frame moves Time.deltaTime * 0.5 of the remaining gap, about 0.8% at 60 fps, so
            // the colour slows as it nears its target.
            rend.material.SetColor("_Color", Color.Lerp(rend.material.GetColor("_Color"),
               new Color(startColorA, startColorB, startColorC, startColorD), Time.deltaTime * changingSpeedColor));
        }
        else
        {
            rend.material.SetColor("_Color", Color.Lerp(rend.material.GetColor("_Color"),
          new Color(endColorA, endColorB, endColorC, endColorD), Time.deltaTime * changingSpeedColor));
        }
    }
}
