/*
 * Steers the main camera: it follows a target with damped position and rotation, can orbit the
 * OBJ_DOT object continuously or in a back-and-forth intro sweep, can be jittered, and can run a
 * timed zoom that widens then narrows the field of view. Update runs each enabled mode in turn,
 * and setting activateTimeView stops both the follow mode and setCameraField from overwriting the
 * field of view while a zoom plays. A static instance gives other scripts access.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public bool activateCameraAround;
    public bool activateCameraAroundIntro;

    public bool activateCameraFollow = true;
    public float distance = 0.05f;
    public float height = 0.05f;
    public float damping = 1f;
    public bool smoothRotation = true;
    public bool followBehind= true;
    public float rotationDamping = 1f;
    public Camera playerCamera;
    public Transform target;
    public static CameraController instance;
    public float xCord = 0.1f;
    public float fieldView = 15f;

    
    //*********************************************
    //** Reverse camera and Dinamic Control Camera
    //*********************************************
    public bool isReverseCamera;
    bool pingPong;
    float timePingPong;
    float maxTimePingPong;
    float _tmpTimeValueView;
    float _minValueView;
    float _maxValueView;
    float _timeMaxDinamicView;
    float _incrView;

    public bool activateTimeView;

    // Use this for initialization
    void Start()
    {
        instance = this;
        playerCamera = Camera.main;
        activateCameraAroundIntro = true;
        // The first intro swing lasts 10 seconds; later swings last 20, so after the first
        // reversal the camera sweeps through its start to an equal angle on the other side.
        maxTimePingPong = 10f;
    }

    void Update()
    {
        if (activateCameraFollow)
        {
            if (!activateTimeView)
                this.playerCamera.fieldOfView = fieldView;

            cameraFollow();
        }


        if (activateCameraAround)
            cameraRotate();

        if (activateCameraAroundIntro)
            cameraRotateIntro();

        cameraDinamicView();
    }

    public void setCameraDinamicView(float minValueView, float maxValueView, float timeMaxDinamicView, float incrView)
    {
        // A new request is ignored while a zoom is running.
        if (!activateTimeView)
        {
            _minValueView = minValueView;
            _maxValueView = maxValueView;
            _timeMaxDinamicView = timeMaxDinamicView;
            activateTimeView = true;
            _tmpTimeValueView = 0;
            _incrView = incrView;
        }
    }

    void cameraDinamicView()
    {
        if (activateTimeView)
        {
            // For the first half of the duration the field of view grows by _incrView per frame,
            // capped at the maximum; for the second half it shrinks towards the minimum. With a
            // duration of 2 and an increment of 1, it widens one degree per frame for 1 second,
            // then narrows until 2 seconds pass.
            if (_tmpTimeValueView < _timeMaxDinamicView / 2)
            {
                if (playerCamera.fieldOfView >= _maxValueView)
                    playerCamera.fieldOfView = _maxValueView;
                else
                    playerCamera.fieldOfView += _incrView;
            }
            else
            {
                if (_tmpTimeValueView > _timeMaxDinamicView)
                {
                    activateTimeView = false;
                    _tmpTimeValueView = 0;
                }
                else
                {


                    if (playerCamera.fieldOfView <= _minValueView)
                        playerCamera.fieldOfView = _minValueView;
                    else
                        playerCamera.fieldOfView -= _incrView;
                }
            }
            _tmpTimeValueView += Time.deltaTime;
        }
    }


    public void setCameraField(float values)
    {
        if (!activateTimeView)
            this.playerCamera.fieldOfView = values;
    }

	void cameraRotateIntro()
	{
        if (!pingPong)
            this.transform.RotateAround(GameObject.Find(GameConstants.OBJ_DOT).transform.position, Vector3.up,  0.05f);
        else
            this.transform.RotateAround(GameObject.Find(GameConstants.OBJ_DOT).transform.position, Vector3.up, -0.05f);

        if (timePingPong > maxTimePingPong)
        {
            pingPong = !pingPong;
            timePingPong = 0;
            maxTimePingPong = 20f;
        }
        else
            timePingPong += Time.deltaTime;
	}


    void cameraRotate()
    {
        // Spins 3 degrees per frame around the dot.
        this.transform.RotateAround(GameObject.Find(GameConstants.OBJ_DOT).transform.position, Vector3.up, 3);
    }


    public void cameraEarthQuake()
    {
        // Each call shifts the camera up to 0.1 per axis; repeated calls add up, and the follow
        // lerp pulls the camera back when following is on.
        playerCamera.transform.position = new Vector3(playerCamera.transform.position.x+Random.Range(-0.1f,0.1f),
                                                      playerCamera.transform.position.y + Random.Range(-0.1f, 0.1f),
                                                      playerCamera.transform.position.z + Random.Range(-0.1f, 0.1f));

    }

    void cameraFollow()
    {
        //CAMERA FOLLOW BACK
        Vector3 wantedPosition;
        if (followBehind)
            wantedPosition = target.TransformPoint(xCord, height, -distance);
        else
            wantedPosition = target.TransformPoint(xCord, height, distance);

        playerCamera.transform.position = Vector3.Lerp(playerCamera.transform.position, wantedPosition, Time.deltaTime * damping);
        if (smoothRotation)
        {
            // The look direction is taken from this component's own position, not necessarily the
            // camera's.
            Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
            playerCamera.transform.rotation = Quaternion.Slerp(playerCamera.transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
        }
        else playerCamera.transform.LookAt(target, target.up);
    }


}
