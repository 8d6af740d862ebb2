/*
 * Moves the moto store toward negative z each frame. While the dot stays in its trigger, it
 * switches the camera to orbit mode, sets the global MAX_SPEED_RUN to -4 and clears obstacles and
 * enemies through the stage. When the dot leaves, camera follow is restored and dotWithMoto is
 * set.
 */
using UnityEngine;

public class MotoStoreController : MonoBehaviour
{
    private IStage stage;
    public float speed;
   
    // Use this for initialization
    void Start()
    {
        // The scene needs an object named stage1 that has a Stage1 component.
        stage = GameObject.Find("stage1").GetComponent<Stage1>();
    }

    // Update is called once per frame
    void Update()
    {
        this.moveMotoStore(); 
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == GameConstants.DOT_TAG)
        {
            other.gameObject.GetComponent<DotController>().animationState = GameConstants.DOT_STATE_GET_MOTO;
            CameraController.instance.activateCameraFollow = false;
            CameraController.instance.activateCameraAround = true;
            GameConstants.MAX_SPEED_RUN = -4;
            // These calls run on every stay callback, so obstacles or enemies that appear during
            // contact are removed too.
            stage.destroyAllObstacles();
            stage.destroyAllEnemy();
            
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == GameConstants.DOT_TAG)
        {
            other.gameObject.GetComponent<DotController>().animationState = GameConstants.DOT_STATE_GET_MOTO;
            CameraController.instance.activateCameraFollow = true;
            CameraController.instance.activateCameraAround = false;
            other.gameObject.GetComponent<DotController>().dotWithMoto = true;
        }
    }

    private void moveMotoStore()
    {
        // The step is not scaled by Time.deltaTime, so the store moves speed units per frame.
        transform.position += Vector3.back * this.speed;
    }

    public void resetMotoStorePosition()
    {
        // Keeps x and y and places the store 50 units below the dot's z. For example, a dot at
        // z=120 puts the store at z=70.
        transform.position = new Vector3(transform.position.x,transform.position.y,GameObject.Find(GameConstants.OBJ_DOT).transform.position.z-50);
    }
}
