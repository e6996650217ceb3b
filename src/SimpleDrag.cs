/*
 * Lets a child object be dragged with the mouse, and destroys it once its collider bounds stop
 * overlapping the bounds recorded for its parent's collider. Start records those bounds in the
 * shared static table, then disables the parent collider so the parent no longer receives mouse
 * hits. OnMouseDown stores the offset between the object and the cursor's world point, and
 * OnMouseDrag keeps that offset while moving the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SimpleDrag : MonoBehaviour
{
    Collider2D parentCol;
    private Vector3 screenPoint;
    private Vector3 offset;
    string mySortLayer = string.Empty;
    Vector3 thingStartPosition;
    int tempSortLayer;
    Sprite startSprite;
    SpriteRenderer sr;
    int mySort;
    Image my;
    Image fa;
    float z;
    /// <summary>
    /// Static and keyed by the parent's collider, so siblings share the bounds captured by
    /// whichever one found that collider still enabled.
    /// </summary>
    static Dictionary<Collider2D, Bounds> bound2Check = new Dictionary<Collider2D, Bounds>();
    void Awake()
    {
        // The start position is captured in Awake, so the distance checks measure from where the
        // object first sat; setStartPoint can replace it.
        thingStartPosition = transform.localPosition;
        sr = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
        parentCol = transform.parent.collider2D;
        if (transform.parent.collider2D.enabled)
        {
            bound2Check[parentCol] = new Bounds(transform.parent.collider2D.bounds.center, transform.parent.collider2D.bounds.size);
        }
        transform.parent.collider2D.enabled = false;
        my = GetComponent<Image>();
        fa = transform.parent.GetComponent<Image>();
    }

    public void setStartPoint(Vector3 x)
    {
        thingStartPosition = x;
    }

    public bool checkThingInAction()
    {
        // More than 2 units from the start counts as in action, while checkDestroy treats under
        // 0.2 units as back at the start.
        if (Vector3.Distance(transform.localPosition, thingStartPosition) > 2f)
        {
            return true;
        }
        else
            return false;
    }
    bool checkDestroy()
    {
        if (Vector3.Distance(transform.localPosition, thingStartPosition) < 0.2f)
        {
            return true;
        }
        else
            return false;
    }
    void Update()
    {
        // This is checked every frame, so the object is destroyed as soon as its bounds leave the
        // parent's, even mid-drag.
        if(!bound2Check[parentCol].Intersects(collider2D.bounds))
        {
            Destroy(gameObject);
        }
    }

    void OnMouseDown()
    {
        if (!this.enabled) return;
        // screenPoint is never assigned here, so its z is 0; the offset keeps the grab point under
        // the cursor instead of snapping the object to it.
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }


    void OnMouseDrag()
    {
        if (!this.enabled) return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
    }
    void OnMouseUp()
    {
        if (!this.enabled) return;
    }

}
