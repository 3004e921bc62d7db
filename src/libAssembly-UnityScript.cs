using UnityEngine;

/// <summary>
/// Keeps a group of six targets so that only one can hold a movable object. While exactly one
/// target reports a snapped object, the other five are disabled. When none is snapped, or any
/// target has been picked, all six are enabled. The flags are recomputed every frame from the
/// targets' IOTargetObjectProperties2 components.
/// </summary>
[System.Serializable]
public class IOHandleTargetAvailabilitySetOf6 : MonoBehaviour
{
    /// <summary>
    /// The six target slots. Update reads an IOTargetObjectProperties2 component from each one
    /// without checking for null, so all six slots must be assigned and each object must carry that
    /// component.
    /// </summary>
    public GameObject object1;
    
    public GameObject object2;
    
    public GameObject object3;
    
    public GameObject object4;
    
    public GameObject object5;
    
    public GameObject object6;
    
    /// <summary>
    /// Filled once in Start with every active object tagged "MovableObject". A movable object added
    /// to the scene later is not included.
    /// </summary>
    private GameObject[] movableObjects;
    
    /// <summary>
    /// Each relevantMovableObjectN holds the tagged movable object that shares a layer with
    /// objectN. The pairing is by layer, not by name or position. The field stays null if objectN
    /// is unassigned or no tagged object is on its layer.
    /// </summary>
    private GameObject relevantMovableObject1;
    
    private GameObject relevantMovableObject2;
    
    private GameObject relevantMovableObject3;
    
    private GameObject relevantMovableObject4;
    
    private GameObject relevantMovableObject5;
    
    private GameObject relevantMovableObject6;
    
    public IOHandleTargetAvailabilitySetOf6()
    {
    }
    
    public virtual void Start()
    {
        movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
        // Each object found is tested against all six slots, and a later match overwrites an
        // earlier one. If two movable objects share target 2's layer, the one found last becomes
        // relevantMovableObject2.
        for (int i = 0; i < movableObjects.Length; i++)
        {
            // The null check lets a slot be left empty here. Update still needs all six slots
            // assigned.
            if ((object1 != null) && (movableObjects[i].layer == object1.layer))
            {
                relevantMovableObject1 = movableObjects[i];
            }
            if ((object2 != null) && (movableObjects[i].layer == object2.layer))
            {
                relevantMovableObject2 = movableObjects[i];
            }
            if ((object3 != null) && (movableObjects[i].layer == object3.layer))
            {
                relevantMovableObject3 = movableObjects[i];
            }
            if ((object4 != null) && (movableObjects[i].layer == object4.layer))
            {
                relevantMovableObject4 = movableObjects[i];
            }
            if ((object5 != null) && (movableObjects[i].layer == object5.layer))
            {
                relevantMovableObject5 = movableObjects[i];
            }
            if ((object6 != null) && (movableObjects[i].layer == object6.layer))
            {
                relevantMovableObject6 = movableObjects[i];
            }
        }
    }
    
    public virtual void Update()
    {
        // The components are fetched again each frame rather than cached, so a component replaced
        // on a target at runtime is picked up on the next frame.
        IOTargetObjectProperties2 target1 = (IOTargetObjectProperties2)this.object1.GetComponent(typeof(IOTargetObjectProperties2));
        IOTargetObjectProperties2 target2 = (IOTargetObjectProperties2)this.object2.GetComponent(typeof(IOTargetObjectProperties2));
        IOTargetObjectProperties2 target3 = (IOTargetObjectProperties2)this.object3.GetComponent(typeof(IOTargetObjectProperties2));
        IOTargetObjectProperties2 target4 = (IOTargetObjectProperties2)this.object4.GetComponent(typeof(IOTargetObjectProperties2));
        IOTargetObjectProperties2 target5 = (IOTargetObjectProperties2)this.object5.GetComponent(typeof(IOTargetObjectProperties2));
        IOTargetObjectProperties2 target6 = (IOTargetObjectProperties2)this.object6.GetComponent(typeof(IOTargetObjectProperties2));
        // No target holds a snapped object, so every target is available.
        if (!target1.movableObjectSnappedIntoTargetPos && !target2.movableObjectSnappedIntoTargetPos && !target3.movableObjectSnappedIntoTargetPos && !target4.movableObjectSnappedIntoTargetPos && !target5.movableObjectSnappedIntoTargetPos && !target6.movableObjectSnappedIntoTargetPos)
        {
            target1.objectDisabled = false;
            target2.objectDisabled = false;
            target3.objectDisabled = false;
            target4.objectDisabled = false;
            target5.objectDisabled = false;
            target6.objectDisabled = false;
        }
        // This block and the five after it each match the case where exactly one target is
        // snapped. That target stays enabled and the rest are disabled. For example, if only
        // target3 is snapped, only the block at 104 runs. If two targets are snapped at once, say
        // 1 and 4, none of these six blocks matches, and the disabled flags keep whatever values
        // earlier frames left.
        if (target1.movableObjectSnappedIntoTargetPos && !target2.movableObjectSnappedIntoTargetPos && !target3.movableObjectSnappedIntoTargetPos && !target4.movableObjectSnappedIntoTargetPos && !target5.movableObjectSnappedIntoTargetPos && !target6.movableObjectSnappedIntoTargetPos)
        {
            target1.objectDisabled = false;
            target2.objectDisabled = true;
            target3.objectDisabled = true;
            target4.objectDisabled = true;
            target5.objectDisabled = true;
            target6.objectDisabled = true;
        }
        if (target2.movableObjectSnappedIntoTargetPos && !target1.movableObjectSnappedIntoTargetPos && !target3.movableObjectSnappedIntoTargetPos && !target4.movableObjectSnappedIntoTargetPos && !target5.movableObjectSnappedIntoTargetPos && !target6.movableObjectSnappedIntoTargetPos)
        {
            target2.objectDisabled = false;
            target1.objectDisabled = true;
            target3.objectDisabled = true;
            target4.objectDisabled = true;
            target5.objectDisabled = true;
            target6.objectDisabled = true;
        }
        if (target3.movableObjectSnappedIntoTargetPos && !target1.movableObjectSnappedIntoTargetPos && !target2.movableObjectSnappedIntoTargetPos && !target4.movableObjectSnappedIntoTargetPos && !target5.movableObjectSnappedIntoTargetPos && !target6.movableObjectSnappedIntoTargetPos)
        {
            target3.objectDisabled = false;
            target1.objectDisabled = true;
            target2.objectDisabled = true;
            target4.objectDisabled = true;
            target5.objectDisabled = true;
            target6.objectDisabled = true;
        }
        if (target4.movableObjectSnappedIntoTargetPos && !target1.movableObjectSnappedIntoTargetPos && !target2.movableObjectSnappedIntoTargetPos && !target3.movableObjectSnappedIntoTargetPos && !target5.movableObjectSnappedIntoTargetPos && !target6.movableObjectSnappedIntoTargetPos)
        {
            target4.objectDisabled = false;
            target1.objectDisabled = true;
            target2.objectDisabled = true;
            target3.objectDisabled = true;
            target5.objectDisabled = true;
            target6.objectDisabled = true;
        }
        if (target5.movableObjectSnappedIntoTargetPos && !target1.movableObjectSnappedIntoTargetPos && !target2.movableObjectSnappedIntoTargetPos && !target3.movableObjectSnappedIntoTargetPos && !target4.movableObjectSnappedIntoTargetPos && !target6.movableObjectSnappedIntoTargetPos)
        {
            target5.objectDisabled = false;
            target1.objectDisabled = true;
            target2.objectDisabled = true;
            target3.objectDisabled = true;
            target4.objectDisabled = true;
            target6.objectDisabled = true;
        }
        if (target6.movableObjectSnappedIntoTargetPos && !target1.movableObjectSnappedIntoTargetPos && !target2.movableObjectSnappedIntoTargetPos && !target3.movableObjectSnappedIntoTargetPos && !target4.movableObjectSnappedIntoTargetPos && !target5.movableObjectSnappedIntoTargetPos)
        {
            target6.objectDisabled = false;
            target1.objectDisabled = true;
            target2.objectDisabled = true;
            target3.objectDisabled = true;
            target4.objectDisabled = true;
            target5.objectDisabled = true;
        }
        // Runs last, so it overrides the blocks above. If any target was picked this frame, all
        // six are enabled, even when one of them also holds a snapped object.
        if (target1.targetObjectWasPicked || target2.targetObjectWasPicked || target3.targetObjectWasPicked || target4.targetObjectWasPicked || target5.targetObjectWasPicked || target6.targetObjectWasPicked)
        {
            target1.objectDisabled = false;
            target2.objectDisabled = false;
            target3.objectDisabled = false;
            target4.objectDisabled = false;
            target5.objectDisabled = false;
            target6.objectDisabled = false;
        }
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOHandleTargetDevice : MonoBehaviour
{
    public IOHandleTargetDevice()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOHandleTram : MonoBehaviour
{
    /// <summary>
    /// The object whose position this one follows.
    /// </summary>
    public GameObject mover;
    
    /// <summary>
    /// A fixed world-space offset added to the mover's position.
    /// </summary>
    public Vector3 shift;
    
    public IOHandleTram()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void FixedUpdate()
    {
        // Runs on the physics step, so this object tracks a mover that physics moves. Only
        // position is copied, never rotation. For example, a mover at (10,0,0) with a shift of
        // (0,2,0) places this object at (10,2,0).
        this.transform.position = (this.mover.transform.position + this.shift);
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOHandleUSureMenu : MonoBehaviour
{
    public bool active;
    
    public IOHandleUSureMenu()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOHandleUnlockedButton : MonoBehaviour
{
    /// <summary>
    /// Cached in Start by tag. It is null when no active object carries the "TheGame" tag.
    /// </summary>
    private GameObject theGame;
    
    public int level;
    
    public GameObject child1;
    
    public GameObject child2;
    
    public IOHandleUnlockedButton()
    {
    }
    
    public virtual void Start()
    {
        theGame = GameObject.FindGameObjectWithTag("TheGame");
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOHandleUnlockedLevel : MonoBehaviour
{
    public IOHandleUnlockedLevel()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOHandleWayPoint : MonoBehaviour
{
    /// <summary>
    /// The transform whose position this object jumps to while the pacer spins with positive z
    /// angular velocity.
    /// </summary>
    public Transform waypointToBeSwapped;
    
    public GameObject pacer;
    
    public bool isTimeToSwap;
    
    /// <summary>
    /// Public copy of the pacer's angular velocity, refreshed every frame.
    /// </summary>
    public Vector3 angVel;
    
    private Vector3 newPosition;
    
    private Vector3 oldPosition;
    
    public IOHandleWayPoint()
    {
    }
    
    public virtual void Start()
    {
        // Both positions are captured once at Start. If waypointToBeSwapped moves later, this
        // object does not follow it, and its own start position remains the fallback point.
        oldPosition = this.transform.position;
        newPosition = waypointToBeSwapped.position;
    }
    
    public virtual void Update()
    {
        // The pacer must have a Rigidbody. Both reads below fetch it each frame.
        angVel = this.pacer.GetComponent<Rigidbody>().angularVelocity;
        // Only a strictly positive z spin selects the swapped point. Zero or negative spin selects
        // the start point. For example, z = 0.3 moves the object to newPosition, while z = 0 or z
        // = -0.3 returns it to oldPosition.
        if (!(this.pacer.GetComponent<Rigidbody>().angularVelocity.z <= 0))
        {
            isTimeToSwap = true;
        }
        else
        {
            isTimeToSwap = false;
        }
        // The object snaps between the two stored points every frame with no interpolation, so it
        // jumps at the moment the spin direction changes.
        if (isTimeToSwap)
        {
            this.transform.position = newPosition;
        }
        else
        {
            this.transform.position = oldPosition;
        }
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOInGameMenuButtonsProperties : MonoBehaviour
{
    private GameObject theGame;
    
    public GameObject child1;
    
    private GameObject dataBank;
    
    public IOInGameMenuButtonsProperties()
    {
    }
    
    public virtual void Start()
    {
        // Both lookups happen once in Start. Each yields null if no active object has that tag.
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        dataBank = GameObject.FindGameObjectWithTag("DataBank");
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOInitialization : MonoBehaviour
{
    public IOInitialization()
    {
    }
    
    public virtual void Start()
    {
        // Immediately loads the scene at the next build index, so this scene serves only as a
        // starting step. For example, with this scene at index 0, index 1 is loaded. Anything that
        // must persist into the next scene has to be created before this Start runs or survive the
        // load.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOInitializeLevel : MonoBehaviour
{
    public GameObject dataBank;
    
    public IOInitializeLevel()
    {
    }
    
    public virtual void Start()
    {
        // Copies the saved progress and character from the DataBank object's IODataBank component
        // into the IOMainGameEngine3 on this same GameObject. Both components must exist, and a
        // DataBank-tagged object must be active at Start.
        dataBank = GameObject.FindGameObjectWithTag("DataBank");
        ((IOMainGameEngine3)this.GetComponent(typeof(IOMainGameEngine3))).lastUnlockedLevel = ((IODataBank)this.dataBank.GetComponent(typeof(IODataBank))).currentLastUnlockedLevel;
        // A stored value of 0 is replaced with 3. For example, a databank value of 0 gives
        // lastUnlockedLevel 3, while a value of 5 stays 5.
        if (((IOMainGameEngine3)this.GetComponent(typeof(IOMainGameEngine3))).lastUnlockedLevel == 0)
        {
            ((IOMainGameEngine3)this.GetComponent(typeof(IOMainGameEngine3))).lastUnlockedLevel = 3;
        }
        ((IOMainGameEngine3)this.GetComponent(typeof(IOMainGameEngine3))).character = ((IODataBank)this.dataBank.GetComponent(typeof(IODataBank))).currentCharacter;
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOInventoryTriggerLevel0 : MonoBehaviour
{
    private GameObject theGame;
    
    public GameObject mainCamera;
    
    public Transform inventoryTarget;
    
    /// <summary>
    /// Set once any collider enters this trigger, and never cleared by this class. IOLightLevel0
    /// reads it to stop the character light from pulsing.
    /// </summary>
    public bool triggered;
    
    public IOInventoryTriggerLevel0()
    {
    }
    
    public virtual void Start()
    {
        theGame = GameObject.FindGameObjectWithTag("TheGame");
    }
    
    /// <summary>
    /// Unity accepts this parameterless form, so the entering collider is not examined. Anything
    /// that enters counts.
    /// </summary>
    public virtual void OnTriggerEnter()
    {
        triggered = true;
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOIsObject : MonoBehaviour
{
    /// <summary>
    /// True while the mouse button is held down after a press on this object's collider.
    /// </summary>
    public bool picked;
    
    public IOIsObject()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Requires a collider on this GameObject for Unity to send the mouse events.
    /// </summary>
    public virtual void OnMouseDown()
    {
        picked = true;
    }
    
    /// <summary>
    /// Unity sends this on release to the object that was pressed, even if the cursor has moved off
    /// it, so picked does not stay stuck on.
    /// </summary>
    public virtual void OnMouseUp()
    {
        picked = false;
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOIsRotatingObject : MonoBehaviour
{
    public IOIsRotatingObject()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOJumpButton : MonoBehaviour
{
    private GameObject theGame;
    
    public GameObject mainCharacter;
    
    public bool pressed;
    
    public IOJumpButton()
    {
    }
    
    public virtual void Start()
    {
        // Resolved once in Start. Each reference is null if no active object carries the tag.
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        mainCharacter = GameObject.FindGameObjectWithTag("Player");
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOJumpTutorial : MonoBehaviour
{
    private GameObject theGame;
    
    public bool firstTimeCharacterButtonPressed;
    
    public bool controllerTutorialActive;
    
    public GameObject maleButton;
    
    public GameObject femaleButton;
    
    public float duration;
    
    public float amplitude;
    
    public GameObject maleCharacter;
    
    public GameObject femaleCharacter;
    
    public IOJumpTutorial()
    {
        // Default pulse length of one second. Because the field is public and serialized, a value
        // set in the inspector replaces it.
        duration = 1f;
    }
    
    public virtual void Start()
    {
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        // Both flags are forced to false at Start, whatever the inspector held.
        firstTimeCharacterButtonPressed = false;
        controllerTutorialActive = false;
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOLeftRightTutorial : MonoBehaviour
{
    private GameObject theGame;
    
    public bool firstTimeCharacterButtonPressed;
    
    public bool controllerTutorialActive;
    
    public GameObject maleButton;
    
    public GameObject femaleButton;
    
    public GameObject maleCharacter;
    
    public GameObject femaleCharacter;
    
    public float duration;
    
    public float amplitude;
    
    public IOLeftRightTutorial()
    {
        // Same defaults as in IOJumpTutorial: duration starts at one second and can be overridden
        // in the inspector.
        duration = 1f;
    }
    
    public virtual void Start()
    {
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        // Both flags are forced to false at Start, whatever the inspector held.
        firstTimeCharacterButtonPressed = false;
        controllerTutorialActive = false;
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOLevelEndButtonProperties : MonoBehaviour
{
    private GameObject theGame;
    
    public GameObject child1;
    
    private GameObject dataBank;
    
    public IOLevelEndButtonProperties()
    {
    }
    
    public virtual void Start()
    {
        theGame = GameObject.FindGameObjectWithTag("TheGame");
        dataBank = GameObject.FindGameObjectWithTag("DataBank");
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOLevelIndicatorProperties : MonoBehaviour
{
    public float timePassed;
    
    public float targetTime;
    
    public int levelNo;
    
    public IOLevelIndicatorProperties()
    {
        // Defaults that serialized inspector values can override. timePassed starts at 0.
        targetTime = 3;
        levelNo = 1;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOLevelManager : MonoBehaviour
{
    public IOLevelManager()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOLight : MonoBehaviour
{
    public float duration;
    
    public bool lightsActive;
    
    public float frequency;
    
    public float amplitude;
    
    private GameObject theGame;
    
    public IOLight()
    {
        duration = 1f;
    }
    
    public virtual void Start()
    {
        theGame = GameObject.FindGameObjectWithTag("TheGame");
    }
    
    public virtual void Update()
    {
        // Scales time so the cosine completes one full cycle every duration seconds.
        float t = (Time.time / duration) * 2 * Mathf.PI;
        // Maps the cosine from -1..1 into 0..1. The next line scales that to 0..8. With duration
        // 1, Time.time 0 gives 8, 0.25 gives 4, and 0.5 gives 0.
        amplitude = (Mathf.Cos(t) * 0.5f) + 0.5f;
        amplitude = 8 * amplitude;
        // lightsActive is overwritten every frame from the engine's inventoryMode, so setting it
        // from outside has no lasting effect.
        if (((IOMainGameEngine3)this.theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode)
        {
            lightsActive = true;
        }
        else
        {
            lightsActive = false;
        }
        // In inventory mode, or once the level has ended, the main light goes dark, the spotlight
        // pulses between 0 and 8, and the inventory light is held at 6. Otherwise the directional
        // light sits at 2.6 and the other two are off.
        if (lightsActive || ((IOMainGameEngine3)this.theGame.GetComponent(typeof(IOMainGameEngine3))).levelEnded)
        {
            // The same script sits on several lights, and each chooses its behaviour by its
            // GameObject name. Renaming a light means it is no longer driven, and a light with any
            // other name is left untouched.
            if (this.gameObject.name == "Directional light")
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = 0;
            }
            if (this.gameObject.name == "Spotlight")
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = amplitude;
            }
            if (this.gameObject.name == "Inventory light")
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = 6;
            }
        }
        else
        {
            if (this.gameObject.name == "Directional light")
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = 2.6f;
            }
            if (this.gameObject.name == "Spotlight")
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = 0;
            }
            if (this.gameObject.name == "Inventory light")
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = 0;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
[System.Serializable]
public class IOLightLevel0 : MonoBehaviour
{
    public float duration;
    
    public bool lightsActive;
    
    public float frequency;
    
    public float amplitude;
    
    private GameObject theGame;
    
    public GameObject inventoryTrigger;
    
    public IOLightLevel0()
    {
        duration = 1f;
    }
    
    public virtual void Start()
    {
        theGame = GameObject.FindGameObjectWithTag("TheGame");
    }
    
    public virtual void Update()
    {
        // Same 0..8 pulse as in IOLight, with one full cycle every duration seconds.
        float t = (Time.time / duration) * 2 * Mathf.PI;
        amplitude = (Mathf.Cos(t) * 0.5f) + 0.5f;
        amplitude = 8 * amplitude;
        // lightsActive follows the engine's wideAngleViewMode every frame.
        if (((IOMainGameEngine3)this.theGame.GetComponent(typeof(IOMainGameEngine3))).wideAngleViewMode)
        {
            lightsActive = true;
        }
        else
        {
            lightsActive = false;
        }
        if (lightsActive)
        {
            // The character light pulses only until the inventory trigger has fired. After that,
            // this branch no longer writes it, so the light keeps the last intensity it was given
            // until wide-angle mode ends and the else branch sets it to 0.
            if (this.gameObject.name == "Character Light" && !((IOInventoryTriggerLevel0)this.inventoryTrigger.GetComponent(typeof(IOInventoryTriggerLevel0))).triggered)
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = amplitude;
            }
            // The spotlight is held at a fixed intensity of 8 in wide-angle mode rather than
            // pulsing.
            if (this.gameObject.name == "Spotlight")
            {
                ((Light)this.GetComponent(typeof(Light))).intensity = 8f;
            }
        }
        else
        {
            ((Light)this.GetComponent(typeof(Light))).intensity = 0;
        }
    }
    
    public virtual void Main()
    {
    }
}
