/*
 * Moves the camera each frame toward its target plus an offset. The offset comes from fixed
 * character-mode values, or from mouse drag panning and two-finger pinch zoom when not in
 * character mode, and is pushed back toward the box described by cameraMovementRange. When the
 * inventory trigger reports it was triggered, the game engine's flags switch to inventory mode and
 * the camera retargets to inventoryTarget. Update runs the smoothing-time choice, the offset
 * choice, input handling and then positioning, so an offset change takes effect in the same frame.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraFollowLevel0 : MonoBehaviour
{
    public Transform target;
    public float smoothTime;
    private Transform thisTransform;
    private Vector3 velocity;
    public Vector3 offset;
    private Vector3 offsetInitial;
    private bool _justChanged;
    private GameObject theGame;
    public GameObject mainCharacter;
    public bool levelsMenu;
    public GameObject jumpButton;
    public int noOfTouches;
    public GameObject wideAngleTarget;
    public GameObject inventoryTarget;
    public GameObject inventoryTrigger;
    public GameObject cameraMovementRange;
    private Quaternion initialRotation;
    private IOSmoothLookAt smoothLookAt;
    private GameObject cameraPath;
    public bool condition;
    public bool isWithinACameraPath;

    public float perspectiveZoomSpeed;
    public float zoomSpeed;
    public float dragSpeed;
    public Vector3 dragOrigin;
    public Vector3 pos;
    public Vector3 move;
    public float zoomParameter;

    // Global
    public float timeSinceLevelStart;
    public float levelStartDuration;
    private RaycastHit hit;
    private Ray ray;
    public Camera titleCamera;
    public bool levelJustStarted;

    public IOCameraFollowLevel0()
    {
        // The first SmoothDamp calls start from this per-axis speed; SmoothDamp then rewrites each
        // component through its ref parameter every frame.
        velocity = new Vector3(10, 10, 10);
        offset = new Vector3(0, 2, -15);
        offsetInitial = new Vector3(0, 2, -15);
        perspectiveZoomSpeed = 0.5F;
        zoomSpeed = 0.5F;
        dragSpeed = 4;
        zoomParameter = 2;
        levelJustStarted = true;
        levelStartDuration = 5;
    }

    public virtual void Start()
    {
        titleCamera = Camera.main;
        cameraPath = GameObject.FindGameObjectWithTag("CameraPath");
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        thisTransform = transform;
        Quaternion rotation = transform.rotation;
        rotation.eulerAngles = new Vector3(0, 0, 0);
        transform.rotation = rotation;
        // With a zero offset, the camera converges exactly onto the target until character mode or
        // input sets another offset.
        offset = new Vector3(0, 0, 0);
        initialRotation = transform.rotation;
        ((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = false;
    }

    public virtual void Update()
    {
        timeSinceLevelStart += Time.deltaTime;
        // For the first levelStartDuration seconds (5 by default), smoothTime 3 gives a slow
        // opening glide; after that, 0.3 tracks the target closely.
        if (timeSinceLevelStart >= levelStartDuration)
            smoothTime = 0.3F;
        else
            smoothTime = 3F;
        // In character mode the offset is overwritten every frame, so drag and pinch changes last
        // only outside it; inside a camera path the camera sits 20 units back instead of 10.
        if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode)
            if (!isWithinACameraPath)
            {
                offset.z = -10;
                offset.y = 5;
                offset.x = 1;
            }
            else
            {
                offset.z = -20;
                offset.y = 5;
                offset.x = 1;
            }
        handleCameraControlInputs();
        PositionTheCamera();
    }

    public virtual void PositionTheCamera()
    {
        // Each axis is damped on its own with its own velocity component, so the axes can settle
        // at different rates; smoothTime is roughly the time to reach the goal.
        float modX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x + offset.x, ref velocity.x, smoothTime);
        float modY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y + offset.y, ref velocity.y, smoothTime);
        float modZ = Mathf.SmoothDamp(thisTransform.position.z, target.position.z + offset.z, ref velocity.z, smoothTime);

        // The axes are written one at a time, but the end position is simply (modX, modY, modZ).
        Vector3 modifiedTransform = thisTransform.position;
        modifiedTransform.x = modX;
        thisTransform.position = modifiedTransform;

        modifiedTransform = thisTransform.position;
        modifiedTransform.y = modY;
        thisTransform.position = modifiedTransform;

        modifiedTransform = thisTransform.position;
        modifiedTransform.z = modZ;
        thisTransform.position = modifiedTransform;
    }

    public virtual void handleCameraControlInputs()
    {
        // Pan the camera
        if (!((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode)
        {
            // On the press frame the method only records the origin and returns, so zoom and the
            // inventory check are skipped for that frame.
            if (Input.GetMouseButtonDown(0))
            {
                dragOrigin = Input.mousePosition;
                return;
            }
            // Outside character mode, this return means the zoom and inventory code below runs
            // only while button 0 is held.
            if (!Input.GetMouseButton(0)) return;

            // The offset is measured from the press point, not from the last frame, so holding
            // off-origin keeps panning; for example, dragging half the screen right gives pos.x
            // 0.5 and lowers offset.x by 2 at dragSpeed 4.
            pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            offset.x += -pos.x * dragSpeed;
            // The allowed area is centred on cameraMovementRange with half its localScale on each
            // side; an overshoot is pushed back by one dragSpeed step, not clamped exactly.
            if (target.transform.position.x + offset.x > cameraMovementRange.transform.position.x + cameraMovementRange.transform.localScale.x / 2)
                offset.x -= dragSpeed;
            if (target.transform.position.x + offset.x < cameraMovementRange.transform.position.x - cameraMovementRange.transform.localScale.x / 2)
                offset.x += dragSpeed;
            // Vertical panning uses half the drag speed, both for movement and for the push-back.
            offset.y += -pos.y * dragSpeed / 2;
            if (target.transform.position.y + offset.y > cameraMovementRange.transform.position.y + cameraMovementRange.transform.localScale.y / 2)
                offset.y -= dragSpeed / 2;
            if (target.transform.position.y + offset.y < cameraMovementRange.transform.position.y - cameraMovementRange.transform.localScale.y / 2)
                offset.y += dragSpeed / 2;
        }

        noOfTouches = Input.touchCount;

        // Zoom the camera
        if (!((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode)
            if (Input.touchCount == 2)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                // Previous finger positions are rebuilt from deltaPosition, because Touch holds
                // only the current position and the per-frame change.
                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

                // The difference is positive when the fingers move together, which lowers
                // offset.z.
                float difference = prevMagnitude - currentMagnitude;

                offset.z -= difference * zoomSpeed;
                // An overshoot resets offset.z from the range's half depth and zoomParameter, not
                // from the target's position.
                if (target.transform.position.z + offset.z > cameraMovementRange.transform.position.z + cameraMovementRange.transform.localScale.z / 2)
                    offset.z = cameraMovementRange.transform.localScale.z / 2 - zoomParameter;
                if (target.transform.position.z + offset.z < cameraMovementRange.transform.position.z - cameraMovementRange.transform.localScale.z / 2)
                    offset.z = -cameraMovementRange.transform.localScale.z / 2 + zoomParameter;
            }

        // If inventory trigger
        if (((IOInventoryTriggerLevel0)inventoryTrigger.GetComponent(typeof(IOInventoryTriggerLevel0))).triggered)
        {
            ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode = false;
            ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).cameraArrowsAreVisible = true;
            ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).removeTOButtonsAreVisible = true;
            ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode = true;
            ((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = false;
            // The trigger is read every frame that reaches this point, so this target and offset
            // are reapplied for as long as triggered stays set.
            target = inventoryTarget.transform;
            offset = new Vector3(0, -3, 0);
        }
    }
}
