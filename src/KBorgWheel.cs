/*
 * Handles both contact with the boss wheel and damage to it. If the dot enters while the wheel
 * still has energy, the engine stops, isHIT is set and the game-over text's isFade is cleared.
 * Cannon bullets staying in the trigger drain energyKborgWheel, light the first material red and
 * award points. Both controllers are looked up once in Start and used by both trigger callbacks.
 */
using UnityEngine;

public class KBorgWheel : MonoBehaviour
{
    public Material[] materials;
    private KBorgController kborgScript;
    private EngineController engineScript;
    private float timeKborgEffectHIT;
    private float decrementBulletCollision = 0.1f;
    
    // Use this for initialization
    void Start()
    {
        kborgScript = GameObject.Find(GameConstants.OBJ_KBORG).GetComponent<KBorgController> ();
        engineScript = GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController> ();
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // This uses > 0, while the bullet check uses >= 0, so a wheel at exactly zero energy no
        // longer stops the dot.
        if (other.gameObject.tag == GameConstants.DOT_TAG && kborgScript.energyKborgWheel > 0)
        {
            engineScript.speedRun = 0;
            engineScript.isHIT = true;
            GameObject.Find(GameConstants.OBJ_TXTGAMEOVER).GetComponent<TGameOver>().isFade = false;
            other.gameObject.GetComponent<DotController>().animationState = GameConstants.DOT_STATE_IMPACT_FRONT;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == GameConstants.BULLET_CANNON_TAG && kborgScript.energyKborgWheel >= 0)
        {
            colorizeMesh();
            kborgScript.energyKborgWheel -= decrementBulletCollision;

            // The sound and dot score are throttled. The timer only grows during bullet contact,
            // fires once it passes 0.5 seconds, then restarts from zero.
            if (timeKborgEffectHIT > 0.5f)
            {
                engineScript.generateSoundEffect(GameConstants.SOUND_ENEMY_HIT, 0.5f);
                GameObject.Find(GameConstants.OBJ_ENGINE).GetComponent<EngineController>().generationDotScore(GameConstants.POINT_FOR_ENEMY_KBORG);
                timeKborgEffectHIT = 0;
            }
            else
            {
                timeKborgEffectHIT += Time.deltaTime;
            }
            // Unlike the throttled dot score, setPoint runs on every stay callback that has bullet
            // contact.
            GameObject.Find(GameConstants.OBJ_FULL_SCORE).GetComponent<TFullScore>().setPoint(GameConstants.POINT_FOR_ENEMY_KBORG);
        }
        else
        {
                // Any other staying collider, or energy below zero, turns the red glow off. This
                // class has no timed reset in Update.
                materials[0].DisableKeyword("_EMISSION");
        }
    }
    private void colorizeMesh()
    {
        materials[0].SetColor("_EmissionColor", Color.red);
        materials[0].EnableKeyword("_EMISSION");
    }
}
