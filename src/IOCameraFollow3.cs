/*
 * Drives a follow camera that eases toward a target transform plus an offset each frame. It
 * switches between a wide-angle view, an inventory view, a character view and any movable object
 * flagged as picked. Start finds the shared game object by tag and marks the wide-angle button
 * pressed, so the first Update assigns a target before PositionTheCamera reads it. Each Update
 * sets the offset from the engine's character mode, lets the view handlers overwrite target and
 * offset, adds button and key nudges, then moves the camera. The handlers write mode flags on
 * IOMainGameEngine3 that the next Update reads back.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraFollow3 : MonoBehaviour
{
    /// <summary>
    /// The transform the camera eases toward; PositionTheCamera reads its position every frame, so
    /// it must be set before the first PositionTheCamera call.
    /// </summary>
    public Transform target;
    private GameObject movableObject;
    private GameObject[] movableObjects;
    private GameObject[] targetObjects;
    /// <summary>
    /// Roughly how many seconds Mathf.SmoothDamp takes to reach the goal; smaller values make the
    /// camera catch up faster.
    /// </summary>
    public float smoothTime = 0.3f;
    private Transform thisTransform;
    /// <summary>
    /// Per-axis SmoothDamp velocity carried between frames by ref; starting at 10 on each axis
    /// means the camera does not start from rest.
    /// </summary>
    private Vector3 velocity = new Vector3(10, 10, 10);
    /// <summary>
    /// Added to the target's world position to form the camera's goal; each view resets it and the
    /// movement controls nudge it.
    /// </summary>
    public Vector3 offset = new Vector3(0, 2, -15);
    private Vector3 offsetInitial = new Vector3(0, 2, -15);
    private bool _justChanged;
    private GameObject theGame;
    public GameObject mainCharacter;
    public GameObject wideAngleViewButton;
    public GameObject inventoryViewButton;
    public GameObject characterViewButton;
    public GameObject moveCameraUpButton;
    public GameObject moveCameraDownButton;
    public GameObject moveCameraLeftButton;
    public GameObject moveCameraRightButton;
    public GameObject moveCameraZoomInButton;
    public GameObject moveCameraZoomOutButton;
    public GameObject proceedButton;
    public GameObject wideAngleTarget;
    public GameObject inventoryTarget;
    public GameObject cameraMovementRange;
    private Quaternion initialRotation;
    private IOSmoothLookAt smoothLookAt;
    private GameObject cameraPath;

    public bool condition = false;
    public bool isWithinACameraPath = false;

    /// <summary>
    /// Resets rotation to identity and offset to zero and disables the look-at component; the
    /// wide-angle press set here makes the first Update's handleWideAngleViewButton set target to
    /// wideAngleTarget and clear the press.
    /// </summary>
    public virtual void Start()
    {
        cameraPath = GameObject.FindGameObjectWithTag("CameraPath");
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        thisTransform = transform;
        // Tag lookups run only here, so objects tagged later are never seen by Update's loops.
        movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
        targetObjects = GameObject.FindGameObjectsWithTag("TargetObject");
        (wideAngleViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = true;
        var rot = transform.rotation;
        rot.eulerAngles = new Vector3(0, 0, 0);
        transform.rotation = rot;
        offset = new Vector3(0, 0, 0);
        initialRotation = transform.rotation;
        (GetComponent("IOSmoothLookAt") as IOSmoothLookAt).enabled = false;
    }

    /// <summary>
    /// Order matters: the mode offset set first is overwritten by any view button handled this
    /// frame, nudges apply on top of whichever offset survives, and only then is the camera moved.
    /// </summary>
    public virtual void Update()
    {
        // In character mode the offset is rewritten every frame, so a nudge lasts only the frame
        // it is applied in. Example: outside a camera path the offset is (1, 5, -10), aiming 1
        // unit right, 5 up and 10 back along world z from the target.
        if ((theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).characterMode == true)
        {
            if (isWithinACameraPath == false)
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
        }
        else
        {
            // While an object is picked it becomes the target with offset (0, 2, -20) and the
            // camera's yaw is zeroed; if several are picked, the last in the array wins because
            // each match overwrites target.
            var count = movableObjects.Length;
            for (var i = 0; i < count; i++)
            {
                if ((movableObjects[i].GetComponent("IOMovableObjectProperties2") as IOMovableObjectProperties2).movableObjectWasPicked == true)
                {
                    target = movableObjects[i].transform;
                    offset = new Vector3(0, 2, -20);
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0, transform.eulerAngles.z);
                }
            }
        }

        handleInventoryButton();
        handleWideAngleViewButton();
        handleCharacterButton();
        handleCameraControlInputs();
        PositionTheCamera();
        // Runs in every mode and after the view handlers, so a picked object takes the target back
        // for the next frame even if a button just switched away; the offset is left alone here.
        for (var i = 0; i < movableObjects.Length; i++)
        {
            if ((movableObjects[i].GetComponent("IOMovableObjectProperties2") as IOMovableObjectProperties2).movableObjectWasPicked == true)
            {
                target = movableObjects[i].transform;
                var euler = transform.eulerAngles;
                euler.y = 0;
                transform.eulerAngles = euler;
            }
        }
    }

    /// <summary>
    /// Eases each axis separately toward target.position + offset. Example: camera x 0, target x 5,
    /// offset x 1 gives a goal of 6; each frame covers part of the gap, settling in about
    /// smoothTime seconds.
    /// </summary>
    public virtual void PositionTheCamera()
    {
        var position = thisTransform.position;
        position.x = Mathf.SmoothDamp(thisTransform.position.x, target.position.x + offset.x, ref velocity.x, smoothTime);
        thisTransform.position = position;
        position.y = Mathf.SmoothDamp(thisTransform.position.y, target.position.y + offset.y, ref velocity.y, smoothTime);
        thisTransform.position = position;
        position.z = Mathf.SmoothDamp(thisTransform.position.z, target.position.z + offset.z, ref velocity.z, smoothTime);
        thisTransform.position = position;
    }

    /// <summary>
    /// Each held control moves one offset axis by 1 unit per frame; subtracting -1 adds 1. If the
    /// camera is already past that face of cameraMovementRange (its position plus or minus half its
    /// localScale), the step is undone. Example: range at x 0, scale 20 puts the right face at 10;
    /// at camera x 11, pressing right adds 1 and removes it.
    /// </summary>
    public virtual void handleCameraControlInputs()
    {
        if ((moveCameraRightButton.GetComponent("IOHandleButton") as IOHandleButton).pressed || Input.GetKey(KeyCode.X))
        {
            offset.x -= -1;
            if (transform.position.x > cameraMovementRange.transform.position.x + cameraMovementRange.transform.localScale.x / 2)
                offset.x -= 1;
        }

        if ((moveCameraLeftButton.GetComponent("IOHandleButton") as IOHandleButton).pressed || Input.GetKey(KeyCode.Z))
        {
            offset.x -= 1;
            if (transform.position.x < cameraMovementRange.transform.position.x - cameraMovementRange.transform.localScale.x / 2)
                offset.x -= -1;
        }

        if ((moveCameraUpButton.GetComponent("IOHandleButton") as IOHandleButton).pressed || Input.GetKey(KeyCode.Q))
        {
            offset.y -= -1;
            if (transform.position.y > cameraMovementRange.transform.position.y + cameraMovementRange.transform.localScale.y / 2)
                offset.y -= 1;
        }

        if ((moveCameraDownButton.GetComponent("IOHandleButton") as IOHandleButton).pressed || Input.GetKey(KeyCode.A))
        {
            offset.y -= 1;
            if (transform.position.y < cameraMovementRange.transform.position.y - cameraMovementRange.transform.localScale.y / 2)
                offset.y -= -1;
        }

        // Zoom has on-screen buttons only, no key, and moves the offset along world z against the
        // range's z faces.
        if ((moveCameraZoomInButton.GetComponent("IOHandleButton") as IOHandleButton).pressed)
        {
            offset.z -= -1;
            if (transform.position.z > cameraMovementRange.transform.position.z + cameraMovementRange.transform.localScale.z / 2)
                offset.z -= 1;
        }

        if ((moveCameraZoomOutButton.GetComponent("IOHandleButton") as IOHandleButton).pressed)
        {
            offset.z -= 1;
            if (transform.position.z < cameraMovementRange.transform.position.z - cameraMovementRange.transform.localScale.z / 2)
                offset.z -= -1;
        }

        // The proceed button steps the offset back along z exactly like zoom out, with the same
        // bound check.
        if ((proceedButton.GetComponent("IOHandleButton") as IOHandleButton).pressed)
        {
            offset.z -= 1;
            if (transform.position.z < cameraMovementRange.transform.position.z - cameraMovementRange.transform.localScale.z / 2)
                offset.z -= -1;
        }
    }

    /// <summary>
    /// Leaves character and inventory mode, shows the camera arrows and removal buttons, stops the
    /// look-at component and puts the camera exactly on wideAngleTarget with identity rotation;
    /// clearing the press makes this run once per press.
    /// </summary>
    public virtual void handleWideAngleViewButton()
    {
        if ((wideAngleViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed)
        {
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).characterMode = false;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).cameraArrowsAreVisible = true;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).removeTOButtonsAreVisible = true;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).inventoryMode = false;
            (GetComponent("IOSmoothLookAt") as IOSmoothLookAt).enabled = false;
            target = wideAngleTarget.transform;
            offset = new Vector3(0, 0, 0);
            var rot = transform.rotation;
            rot.eulerAngles = new Vector3(0, 0, 0);
            transform.rotation = rot;
            (wideAngleViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = false;
        }
    }

    /// <summary>
    /// Same switch as the wide-angle handler but with inventoryMode on; the offset (0, -3, 0) aims
    /// 3 units below inventoryTarget.
    /// </summary>
    public virtual void handleInventoryButton()
    {
        if ((inventoryViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed)
        {
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).characterMode = false;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).cameraArrowsAreVisible = true;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).removeTOButtonsAreVisible = true;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).inventoryMode = true;
            (GetComponent("IOSmoothLookAt") as IOSmoothLookAt).enabled = false;
            target = inventoryTarget.transform;
            offset = new Vector3(0, -3, 0);
            // Pitch is zeroed first, then the rotation is read back and yaw set to 350, ten
            // degrees short of a full turn; roll is kept.
            var rot = transform.rotation;
            var euler = rot.eulerAngles;
            euler.x = 0;
            rot.eulerAngles = euler;
            transform.rotation = rot;
            rot = transform.rotation;
            euler = rot.eulerAngles;
            euler.y = 350;
            rot.eulerAngles = euler;
            transform.rotation = rot;
            (inventoryViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = false;
        }
    }

    /// <summary>
    /// Skipped while the character is already the target, so holding the button does not reapply
    /// the mode each frame; the press is cleared either way.
    /// </summary>
    public virtual void handleCharacterButton()
    {
        if (target != mainCharacter.transform)
        {
            if ((characterViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed)
            {
                (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).characterMode = true;
                (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).cameraArrowsAreVisible = false;
                (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).removeTOButtonsAreVisible = false;
                (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).inventoryMode = false;
                (GetComponent("IOSmoothLookAt") as IOSmoothLookAt).enabled = true;
                // Unlike the other views this turns look-at on and leaves the offset as it is; the
                // next Update sets it from characterMode.
                target = mainCharacter.transform;
                (characterViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = false;
            }
        }
        (characterViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = false;
    }
}
