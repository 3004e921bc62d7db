/*
 * Runs a follow camera that eases toward a target transform plus an offset every frame, choosing
 * among a wide-angle view, an inventory view, a character view and any movable object flagged as
 * picked. Start locates the shared engine object by tag and marks the wide-angle button pressed,
 * so a target exists before the first PositionTheCamera. Update derives the offset from the
 * engine's character mode, lets the view handlers replace target and offset, applies nudges and
 * the proceed button, then moves the camera. Mode flags written on IOMainGameEngine3 by the
 * handlers are read back by the next Update.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraFollow4 : MonoBehaviour
{
    /// <summary>
    /// Transform the camera follows; PositionTheCamera reads its position every frame, so it must
    /// be assigned before the first PositionTheCamera call.
    /// </summary>
    public Transform target;
    private GameObject movableObject;
    private GameObject[] movableObjects;
    private GameObject[] targetObjects;
    /// <summary>
    /// Approximate seconds Mathf.SmoothDamp needs to close the gap to the goal; a smaller value
    /// gives a tighter follow.
    /// </summary>
    public float smoothTime = 0.3f;
    private Transform thisTransform;
    /// <summary>
    /// SmoothDamp velocity per axis, kept across frames by ref; its initial 10 on each axis gives
    /// the camera an initial speed instead of starting at rest.
    /// </summary>
    private Vector3 velocity = new Vector3(10, 10, 10);
    /// <summary>
    /// Added to the target's world position to get the goal; replaced by each view and nudged by
    /// the controls.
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
    /// <summary>
    /// Not assigned in this class; in character mode it pushes the camera 20 units back instead of
    /// 10.
    /// </summary>
    public bool isWithinACameraPath = false;

    /// <summary>
    /// Zeroes rotation and offset and disables the look-at component; the wide-angle press set here
    /// lets the first Update's handleWideAngleViewButton assign wideAngleTarget as target and clear
    /// the press.
    /// </summary>
    public virtual void Start()
    {
        cameraPath = GameObject.FindGameObjectWithTag("CameraPath");
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        thisTransform = transform;
        // The tagged arrays are filled only here, so objects tagged after Start are never checked
        // for being picked.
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
    /// Step order: mode offset, view buttons that may replace it, nudges and proceed on top, then
    /// the camera move, and finally a second pass over picked objects.
    /// </summary>
    public virtual void Update()
    {
        // In character mode the offset is reset every frame, so a nudge affects only its own
        // frame. Example: outside a camera path the offset is (1, 5, -10): 1 unit right, 5 up and
        // 10 back along world z.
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
            // A picked object becomes the target with offset (0, 2, -20) and zero yaw; with
            // several picked, the last one in the array is kept since each match overwrites
            // target.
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
        // Runs in every mode and after the camera moved, so a picked object reclaims the target
        // for the next frame even if a view button just changed it; the offset is untouched here.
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
    /// Eases x, y and z independently toward target.position + offset. Example: camera y 2, target
    /// y 0, offset y 5 gives a goal of 5; each frame closes part of the 3-unit gap, settling in
    /// about smoothTime seconds.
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
    /// A held control shifts one offset axis by 1 unit per frame (subtracting -1 adds 1). When the
    /// camera already lies past that face of cameraMovementRange, its position plus or minus half
    /// its localScale, the step is reversed. Example: range y 4, scale 8 gives a top face at 8; at
    /// camera y 9, pressing up adds 1 then removes it.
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

        // Zoom is driven by on-screen buttons only and moves the offset along world z within the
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

        // Enters the inventory view like handleInventoryButton and clears the proceed button, so a
        // press applies it once.
        if ((proceedButton.GetComponent("IOHandleButton") as IOHandleButton).pressed)
        {
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).characterMode = false;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).cameraArrowsAreVisible = true;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).removeTOButtonsAreVisible = true;
            (theGame.GetComponent("IOMainGameEngine3") as IOMainGameEngine3).inventoryMode = true;
            (GetComponent("IOSmoothLookAt") as IOSmoothLookAt).enabled = false;
            // Unlike zoom, this replaces target and offset outright instead of nudging them; the
            // offset (0, -3, 0) aims 3 units below inventoryTarget.
            target = inventoryTarget.transform;
            offset = new Vector3(0, -3, 0);
            // Pitch goes to 0, then the rotation is read back and yaw set to 350, ten degrees
            // short of a full turn; roll is untouched.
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
            (proceedButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = false;
        }
    }

    /// <summary>
    /// Turns off character and inventory mode, shows the camera arrows and removal buttons,
    /// disables look-at and places the camera right on wideAngleTarget with identity rotation; the
    /// press is cleared so it applies once.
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
    /// Same mode switch as the wide-angle handler but with inventoryMode on, and it targets
    /// inventoryTarget with offset (0, -3, 0).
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
            // Sets pitch to 0, reads the rotation back, then sets yaw to 350; roll is kept.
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
    /// Skipped while the character is already the target, so the button does nothing in that view;
    /// the press is cleared either way.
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
                // This is the only view that enables look-at; the offset is left unchanged until
                // the next Update sets it from characterMode.
                target = mainCharacter.transform;
                (characterViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = false;
            }
        }
        (characterViewButton.GetComponent("IOHandleButton") as IOHandleButton).pressed = false;
    }
}
