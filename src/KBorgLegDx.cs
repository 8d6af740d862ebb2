/*
 * Drains energyKBorgLegDx on the shared KBorgController while a cannon bullet stays in this
 * trigger during bossStep 3, and lights the first material red. Update turns the glow off on a
 * repeating two-second timer.
 */
using UnityEngine;

public class KBorgLegDx : MonoBehaviour
{
    public Material[] materials;
    private KBorgController kborgScript;    
    private float timeColorize;
    private float decrementBulletCollision=0.1f;
    
    
    // Use this for initialization
    void Start()
    {
        // The scene needs an object with the OBJ_KBORG name that has a KBorgController. materials
        // needs at least two entries.
        kborgScript = GameObject.Find(GameConstants.OBJ_KBORG).GetComponent<KBorgController> ();
        materials[0].DisableKeyword("_EMISSION");
        materials[1].DisableKeyword("_EMISSION");
    }
    // Update is called once per frame
    void Update()
    {
        // A hit never resets the timer, so a flash lasts anywhere from one frame to two seconds,
        // depending on where the cycle is.
        if (timeColorize > 2.0f)
        {
            materials[0].DisableKeyword("_EMISSION");
            materials[1].DisableKeyword("_EMISSION");
            timeColorize = 0;
        }
        else
        {
            timeColorize += Time.deltaTime;
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Energy is checked before the subtraction, so the last hit can push it below zero (0.05
        // becomes -0.05). After that, hits are ignored.
        if (other.gameObject.tag == GameConstants.BULLET_CANNON_TAG && kborgScript.energyKBorgLegDx >= 0 && kborgScript.bossStep==3)
        {
            colorizeMesh();
            kborgScript.energyKBorgLegDx -= decrementBulletCollision;
        }

    }
    private void colorizeMesh()
    {
        materials[0].SetColor("_EmissionColor", Color.red);
        materials[0].EnableKeyword("_EMISSION");
    }
}
