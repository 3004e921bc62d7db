/*
 * Drags objectToBeMoved under the cursor at the screen depth it had in Start, keeping its height
 * fixed. OnMouseDown stores the offset between the object and the cursor's world point, so the
 * object does not jump to the cursor, and OnMouseDrag applies that offset.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOMoveWithMouse : MonoBehaviour
{
    private Vector3 screenPoint;
    
    private Vector3 offset;
    
    private Vector3 grabPosition;
    
    public GameObject? objectToBeMoved;
    
    public IOMoveWithMouse()
    {
    }
    
    public virtual void Start()
    {
        // Screen depth is taken only once, so later drags keep using this z even if the camera
        // moves.
        this.screenPoint = Camera.main.WorldToScreenPoint(objectToBeMoved.transform.position);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseDown()
    {
        offset = objectToBeMoved.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        grabPosition.y = objectToBeMoved.transform.position.y;
    }
    
    public virtual void OnMouseDrag()
    {
        Vector3 mousePosition = Input.mousePosition;
        Vector3 cursorScreenPoint = new Vector3(mousePosition.x, mousePosition.y, this.screenPoint.z);
        Vector3 newPosition = Camera.main.ScreenToWorldPoint(cursorScreenPoint) + this.offset;
        // y is pinned to the height at grab time, so the object slides only in x and z.
        newPosition.y = this.grabPosition.y;
        this.objectToBeMoved.transform.position = newPosition;
    }
    
    public void Main()
    {
    }
}
