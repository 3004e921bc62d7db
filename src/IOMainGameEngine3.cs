/*
 * Runs a drag-and-snap puzzle each frame. Pieces tagged MovableObject are pulled back to the spot
 * they held in Start unless dragged. A dragged piece that comes within tolerance of a free
 * TargetObject slot on its own layer snaps in, which hides the piece and shows the slot; the layer
 * number is what links pieces to slots throughout. Update also drives pause and fast-forward
 * through Time.timeScale, plays the snap sound, and switches the camera between inventory and
 * wide-angle views through IOCameraFollow2. Start fills movableObjects and the rest positions that
 * every later step reads.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public partial class IOMainGameEngine3 : MonoBehaviour
{
    public GameObject[]? targetObjects;
    
    public GameObject[]? movableObjects;
    
    /// <summary>
    /// The piece currently in play: either a dragged piece or the piece sharing a layer with a
    /// picked slot. Nothing here clears it, so it keeps the last choice across frames.
    /// </summary>
    private GameObject? movableObject;
    
    public Camera? mainCamera;
    
    private Quaternion rotationAtOrigin;
    
    private Vector3 torqueToIdentity;
    
    private float forceConstant;
    
    private float precision;
    
    /// <summary>
    /// Snap and return distance in world units, checked separately on x and on y; 1 by default.
    /// </summary>
    public float tolerance;
    
    public int movableObjectLayer;
    
    public int targetObjectLayer;
    
    private bool isSameTargetObject;
    
    public Transform? panoBackBoard;
    
    public bool removeTOButtonsAreVisible;
    
    public bool cameraArrowsAreVisible;
    
    public bool cameraViewButtonsAreVisible;
    
    public bool levelEndButtonsAreVisible;
    
    public bool inGameMenuButtonsAreVisible;
    
    public bool characterMode;
    
    public bool inventoryMode;
    
    public bool wideAngleViewMode;
    
    public bool tutorialPauseMode;
    
    public bool pauseMode;
    
    public bool fastForwardMode;
    
    /// <summary>
    /// Time.timeScale as it stood before Update applies this frame's pause or fast-forward choice.
    /// </summary>
    public float currentTimeScale;
    
    private GameObject? mainCharacter;
    
    public bool levelEnded;
    
    public bool gameEnded;
    
    /// <summary>
    /// Offset handed to IOCameraFollow2 whenever the camera is pointed at the inventory target.
    /// </summary>
    public Vector3 inventoryCameraOffset;
    
    /// <summary>
    /// Offset handed to IOCameraFollow2 whenever the camera is pointed at the wide-angle target.
    /// </summary>
    public Vector3 wideAngleViewOffset;
    
    /// <summary>
    /// Raised when a piece snaps, and it stays up until HoldNotActiveMovableObjects moves the
    /// camera to the wide-angle view, which also lowers it.
    /// </summary>
    public bool justSnapped;
    
    public AudioClip? snapSound;
    
    public bool hasPlayed;
    
    public int lastUnlockedLevel;
    
    public int character;
    
    /// <summary>
    /// One-shot switch: when it is set, Update wipes all PlayerPrefs once and then clears it.
    /// </summary>
    public bool resetPlayerPrefs;
    
    public IOMainGameEngine3()
    {
        this.rotationAtOrigin = Quaternion.identity;
        this.torqueToIdentity = new Vector3(0,1,0);
        this.forceConstant = 20;
        this.precision = 0.1f;
        this.tolerance = 1;
        this.removeTOButtonsAreVisible = true;
        this.cameraArrowsAreVisible = true;
        this.cameraViewButtonsAreVisible = true;
        this.lastUnlockedLevel = 1;
    }
    
    public virtual void Start()
    {
        this.mainCharacter = GameObject.FindGameObjectWithTag("Player");
        this.inGameMenuButtonsAreVisible = false;
        // Must come before IOIDMovableObjects, which numbers this array.
        this.movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
        IOIDMovableObjects();
        IOIDTargetObjects();
        // Records the rest pose each piece is pulled back to, taken before any physics step has
        // moved it.
        for(int i = 0; i < movableObjects.Length; i++)
        {
            ((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).initialPosition = movableObjects[i].transform.position;
            ((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).initialRotation = movableObjects[i].transform.eulerAngles;
        }
        this.inventoryMode = true;
    }
    
    public virtual void Update()
    {
        // Tutorial pause forces pauseMode on, and nothing in this method turns pauseMode off
        // again.
        if(this.tutorialPauseMode)
        {
            this.cameraViewButtonsAreVisible = false;
            this.removeTOButtonsAreVisible = true;
            this.cameraArrowsAreVisible = true;
            this.pauseMode = true;
        }
        // Normal play restores the camera controls and hides the in-game menu; this is skipped
        // while in character mode.
        if(!this.tutorialPauseMode && !this.pauseMode && !this.characterMode)
        {
            this.inGameMenuButtonsAreVisible = false;
            this.cameraArrowsAreVisible = true;
            this.cameraViewButtonsAreVisible = true;
        }
        if(this.resetPlayerPrefs)
        {
            PlayerPrefs.DeleteAll();
            this.resetPlayerPrefs = false;
        }
        this.currentTimeScale = Time.timeScale;
        // A value of 0 freezes physics and any motion scaled by Time.deltaTime, 4 runs it four
        // times faster, and anything else gives normal speed.
        if(this.pauseMode)
            Time.timeScale = 0; else if(!this.fastForwardMode)
            Time.timeScale = 1.0f; else
            Time.timeScale = 4.0f;
        // Plays once per snap: hasPlayed stays true until justSnapped falls again, then resets so
        // the next snap can play.
        if(this.justSnapped)
        {
            if(!this.hasPlayed)
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(this.snapSound);
                this.hasPlayed = true;
            }
        } else
            this.hasPlayed = false;
        // While a level or the game has ended, the Player is pinned to the Finish-tagged object
        // every frame.
        if(this.levelEnded || this.gameEnded)
            this.mainCharacter.transform.position = GameObject.FindGameObjectWithTag("Finish").transform.position;
        // Order matters here. The full slot list feeds snapping and slot-picking first, then
        // targetObjects is narrowed to the current piece's layer for the visibility and range
        // checks below.
        FindAllTargetObjects();
        HoldNotActiveMovableObjects(this.movableObjects);
        if(this.targetObjects != null)
        {
            HandleSnapping(this.movableObjects, this.targetObjects);
        }
        // Runs before FindTheMovableObjectThatWasPicked, so a piece being dragged wins over one
        // chosen through a picked slot.
        PickTheMovableObjectFromTheTargetObjectThatWasPicked(this.movableObjects, this.targetObjects);
        FindTheMovableObjectThatWasPicked();
        // This is null when no piece has been chosen yet or its layer has no slots, which turns
        // off the two steps that depend on it.
        this.targetObjects = FindTargetObjectsWithLayer();
        if(this.targetObjects != null)
        {
            AdjustVisibilityOfMovableAndTargetObjects();
        }
        // Relies on targetObjects being non-null only when movableObject is set, which
        // FindTargetObjectsWithLayer ensures.
        CheckWhetherMovableObjectIsWithinTheRangeOfTargetObject();
        HandleMovableObjectCollider();
    }
    
    /// <summary>
    /// Scans every active GameObject in the scene and returns those on the given layer, or null
    /// rather than an empty array when none match.
    /// </summary>
    public virtual GameObject[]? FindGameObjectsWithLayer(int layer)
    {
        GameObject[] goArray = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
        System.Collections.Generic.List<GameObject> goList = new System.Collections.Generic.List<GameObject>();
        for(int i = 0; i < goArray.Length; i++)
        {
            if(goArray[i].layer == layer)
            {
                goList.Add(goArray[i]);
            }
        }
        if(goList.Count == 0)
        {
            return null;
        }
        return goList.ToArray();
    }
    
    /// <summary>
    /// Same scan as FindGameObjectsWithLayer, but it also requires the TargetObject tag and takes
    /// the layer from movableObject. Returns null when movableObject is unset or nothing matches.
    /// </summary>
    public virtual GameObject[]? FindTargetObjectsWithLayer()
    {
        GameObject[]? result = null;
        if(movableObject)
        {
            GameObject[] goArray = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
            
            System.Collections.Generic.List<GameObject> goList = new System.Collections.Generic.List<GameObject>();
            
            for(int i = 0; i < goArray.Length; i++)
            {
                if(goArray[i].layer == movableObject.layer && goArray[i].tag == "TargetObject")
                {
                    goList.Add(goArray[i]);
                }
            }
            
            if(goList.Count == 0)
            {
                result = null;
            } else
            {
                result = goList.ToArray();
            }
            return result;
        }
        return null;
    }
    
    /// <summary>
    /// For each piece not being dragged, applies a spring pull back to its rest position and then
    /// handles the camera view.
    /// </summary>
    public virtual void HoldNotActiveMovableObjects(GameObject[] movableObjects)
    {
        for(int i = 0; i < movableObjects.Length; i++)
        {
            if(!((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).movableObjectWasPicked)
            {
                // Only x is compared: a piece within tolerance of its rest x jumps exactly back.
                // For example, with rest x 0 and tolerance 1, a piece released at x 0.6 lands at
                // its rest position whatever its y.
                if(Mathf.Abs (movableObjects[i].transform.position.x - ((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).initialPosition.x) < this.tolerance)
                {
                    movableObjects[i].transform.position = ((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).initialPosition;
                }
                if(this.inventoryMode)
                {
                    ((IOSmoothLookAtAroundY)this.mainCamera.GetComponent(typeof(IOSmoothLookAtAroundY))).enabled = true;
                }
                // Spring toward rest, scaled by forceConstant: a piece 2 units right of rest gets
                // a force of (-40,0,0) with the default of 20.
                movableObjects[i].GetComponent<Rigidbody>().AddForce(this.forceConstant * (((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).initialPosition - movableObjects[i].transform.position));
                
                // Cuts speed by 10% every frame so the spring settles instead of oscillating.
                movableObjects[i].GetComponent<Rigidbody>().velocity = movableObjects[i].GetComponent<Rigidbody>().velocity * 0.9f;
                
                // Camera switching happens only while the camera follows neither the wide-angle
                // target nor the main character, as it does when on the inventory target.
                if(((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).target != ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).wideAngleTarget.transform
                    && ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).target != ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).mainCharacter.transform)
                {
                    if(this.justSnapped)
                    {
                        ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).target = ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).wideAngleTarget.transform;
                        ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).offset = wideAngleViewOffset;
                        this.inventoryMode = false;
                        this.wideAngleViewMode = true;
                        this.cameraViewButtonsAreVisible = true;
                        this.justSnapped = false;
                    } else
                    {
                        ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).target = ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).inventoryTarget.transform;
                        ((IOCameraFollow2)this.mainCamera.GetComponent(typeof(IOCameraFollow2))).offset = inventoryCameraOffset;
                        this.wideAngleViewMode = false;
                        this.inventoryMode = true;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// If several pieces are dragged at once, the last one in the array is kept; with none dragged,
    /// movableObject is left as it was.
    /// </summary>
    public virtual void FindTheMovableObjectThatWasPicked()
    {
        for(int i = 0; i < movableObjects.Length; i++)
        {
            if(((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).movableObjectWasPicked)
            {
                this.movableObject = movableObjects[i];
            }
        }
    }
    
    /// <summary>
    /// Works on whatever targetObjects holds, which Update has narrowed to the current piece's
    /// layer. A filled, unpicked slot hides its piece and shows itself; a filled slot that is
    /// picked releases the piece beside it; an empty slot stays hidden.
    /// </summary>
    public virtual void AdjustVisibilityOfMovableAndTargetObjects()
    {
        if(this.targetObjects != null)
        {
            for(int i = 0; i < targetObjects.Length; i++)
            {
                if(((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
                {
                    if(!((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked)
                    {
                        for(int j = 0; j < movableObjects.Length; j++)
                        {
                            if(movableObjects[j].layer == targetObjects[i].layer)
                            {
                                // The 1 reported below makes HandleSnapping add to the piece's
                                // counter on the following frames, which keeps the piece hidden.
                                this.Hide(movableObjects[j]);
                                this.Show(targetObjects[i]);
                                ((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).whetherMovableObjectSnappedIntoTargetPos = 1;
                            }
                        }
                    } else
                    {
                        for(int j = 0; j < movableObjects.Length; j++)
                        {
                            if(movableObjects[j].layer == targetObjects[i].layer)
                            {
                                Show(movableObjects[j]);
                                // Places the piece 1.2 tolerance left of the slot, outside the
                                // strict snap range. A slot at x 5 with tolerance 1 gives x 3.8,
                                // which is 1.2 away, so the piece does not snap straight back in.
                                movableObjects[j].transform.position = new Vector3(targetObjects[i].transform.position.x - 1.2f*this.tolerance, targetObjects[i].transform.position.y, targetObjects[i].transform.position.z);
                                // targetObjectWasPicked stays set here; on the next frame the slot
                                // reads as empty, and the else branch clears it.
                                Hide(targetObjects[i]);
                                ((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos = false;
                                ((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).whetherMovableObjectSnappedIntoTargetPos = 0;
                                ((IOMovableObjectProperties2)movableObjects[j].GetComponent(typeof(IOMovableObjectProperties2))).movableObjectSnappedIntoAtLeastOneTargetPos = 0;
                            }
                        }
                    }
                } else
                {
                    // An empty slot is kept invisible and reports 0 to HandleSnapping.
                    Hide(targetObjects[i]);
                    ((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).whetherMovableObjectSnappedIntoTargetPos = 0;
                    if(((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked)
                    {
                        ((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos = false;
                        ((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked = false;
                    }
                }
            }
            // Any piece with a nonzero counter is hidden, which also covers pieces whose slot is
            // not on the current layer.
            for(int i = 0; i < movableObjects.Length; i++)
            {
                if(((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).movableObjectSnappedIntoAtLeastOneTargetPos != 0)
                {
                    Hide(movableObjects[i]);
                }
            }
        }
    }
    
    /// <summary>
    /// Points movableObject at the piece sharing a layer with a picked slot; when there are several
    /// matches, the last piece in the array wins.
    /// </summary>
    public virtual void PickTheMovableObjectFromTheTargetObjectThatWasPicked(GameObject[] movableObjects, GameObject[] targetObjects)
    {
        for(int i = 0; i < targetObjects.Length; i++)
        {
            if(((IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2))).targetObjectWasPicked)
            {
                for(int j = 0; j < movableObjects.Length; j++)
                {
                    if(movableObjects[j].layer == targetObjects[i].layer)
                    {
                        movableObject = movableObjects[j];
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Replaced every frame, because Update later narrows this same field to one layer.
    /// </summary>
    public virtual void FindAllTargetObjects()
    {
        this.targetObjects = GameObject.FindGameObjectsWithTag("TargetObject");
	}
    
    /// <summary>
    /// Adds each same-layer slot's 0 or 1 to the piece's counter every frame and never subtracts,
    /// so the counter keeps growing while the piece is snapped. It returns to 0 where
    /// AdjustVisibilityOfMovableAndTargetObjects frees the piece.
    /// </summary>
    public virtual void HandleSnapping(GameObject[] movableObjects, GameObject[] targetObjects)
    {
        for(int i = 0; i < movableObjects.Length; i++)
        {
            for(int j = 0; j < targetObjects.Length; j++)
            {
                if(movableObjects[i].layer == targetObjects[j].layer)
                {
                    ((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).movableObjectSnappedIntoAtLeastOneTargetPos = ((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).movableObjectSnappedIntoAtLeastOneTargetPos + ((IOTargetObjectProperties2)targetObjects[j].GetComponent(typeof(IOTargetObjectProperties2))).whetherMovableObjectSnappedIntoTargetPos;
                }
            }
        }
    }
    
    /// <summary>
    /// Each ID is the loaded level index times 1000 plus a 1-based count in tag-search order, so
    /// the third slot in level 2 gets 2003.
    /// </summary>
    public virtual void IOIDTargetObjects()
    {
        int i = 1;
        GameObject[] targets = GameObject.FindGameObjectsWithTag("TargetObject");
        for(int j = 0; j < targets.Length; j++)
        {
            ((IOTargetObjectProperties2)targets[j].GetComponent(typeof(IOTargetObjectProperties2))).IOID = Application.loadedLevel * 1000 + i;
            i++;
        }
    }
    
    /// <summary>
    /// Each piece gets the level times 100 plus a 1-based count, so the fourth piece in level 2
    /// gets 204. This reads movableObjects, so Start must fill it first.
    /// </summary>
    public virtual void IOIDMovableObjects()
    {
        int i = 1;
        for(int j = 0; j < movableObjects.Length; j++)
        {
            ((IOMovableObjectProperties2)movableObjects[j].GetComponent(typeof(IOMovableObjectProperties2))).IOID = Application.loadedLevel * 100 + i;
            i++;
        }
    }

    /// <summary>
    /// A free slot on the picked piece's layer within tolerance of the piece on x and on y takes the
    /// piece; justSnapped then plays the snap sound and moves the camera to the wide-angle view.
    /// </summary>
    public virtual void CheckWhetherMovableObjectIsWithinTheRangeOfTargetObject()
    {
        if(this.targetObjects != null)
        {
            for(int i = 0; i < targetObjects.Length; i++)
            {
                IOTargetObjectProperties2 target = (IOTargetObjectProperties2)targetObjects[i].GetComponent(typeof(IOTargetObjectProperties2));
                // Range is a box test, not a distance: with tolerance 1, offsets of 0.9 on both x
                // and y still snap.
                if(Mathf.Abs(targetObjects[i].transform.position.x - this.movableObject.transform.position.x) < this.tolerance
                    && Mathf.Abs(targetObjects[i].transform.position.y - this.movableObject.transform.position.y) < this.tolerance
                    && !target.objectDisabled && target.isActive && !target.movableObjectSnappedIntoTargetPos)
                {
                    target.movableObjectSnappedIntoTargetPos = true;
                    this.justSnapped = true;
                }
            }
        }
    }
    
    /// <summary>
    /// A piece snapped into a slot is hidden, so its collider is switched off until it is freed.
    /// </summary>
    public virtual void HandleMovableObjectCollider()
    {
        // A counter of 0 means the piece is free, which re-enables its collider.
        for(int i = 0; i < movableObjects.Length; i++)
        {
            ((Collider)movableObjects[i].GetComponent(typeof(Collider))).enabled = ((IOMovableObjectProperties2)movableObjects[i].GetComponent(typeof(IOMovableObjectProperties2))).movableObjectSnappedIntoAtLeastOneTargetPos == 0;
        }
    }
    
    /// <summary>
    /// Switches off every renderer of the object and its children; the object stays active, so tag
    /// lookups still find it.
    /// </summary>
    public virtual void Hide(GameObject gameObjectToHide)
    {
        foreach(Renderer renderer in gameObjectToHide.GetComponentsInChildren<Renderer>())
        {
            renderer.enabled = false;
        }
    }
    
    /// <summary>
    /// Re-enables every renderer under the object, including any that were off before Hide was
    /// called.
    /// </summary>
    public virtual void Show(GameObject gameObjectToShow)
    {
        foreach(Renderer renderer in gameObjectToShow.GetComponentsInChildren<Renderer>())
        {
            renderer.enabled = true;
        }
    }
    
    public virtual int BooleanToIntegerConverter(bool booleanValue)
    {
        return booleanValue ? 1 : 0;
    }

    /// <summary>
    /// Only exactly 1 maps to true; 0, 2 and -1 all give false.
    /// </summary>
    public virtual bool IntegerToBooleanConverter(int integerValue)
    {
        return integerValue == 1 ? true : false;
    }
    
    public virtual void OnApplicationQuit()
    {
        // Writes pending PlayerPrefs changes to disk before the application exits.
        PlayerPrefs.Save();
    }
    
    public void Main()
    {
    }
}
