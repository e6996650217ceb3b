/*
 * Lets the player drag placed items while the step is MINIADD. A press casts a point ray at the
 * cursor and keeps the hits whose sprite is on the items sorting layer. The one with the highest
 * sorting order becomes the current item, is shared with MiniItemManager, and the config dialog
 * opens. Each frame the current item follows the cursor until the release clears it.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class MiniItemEventManager : MonoBehaviour {
    public GameObject DialogConfig;

    Vector3 touchPosition;
    List<GameObject> items;

    GameObject current;

    bool onTouch = true;

    void Start()
    {
        onTouch = false;
    }

	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            onTouch = true;
            onTouchDownAction();
        }

        if (Input.GetMouseButtonUp(0))
        {
            onTouch = false;
            onTouchUpAction();
        }

        if (current != null)
        {
            Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Zeroing z keeps the item in the 2D plane instead of letting it take the camera's
            // depth.
            temp.z = 0;
            current.transform.position = temp;
        }
	}

    void onTouchDownAction()
    {
        if (GamePlayManager.currentStep != GamePlayManager.STEP.MINIADD)
        {
            return;
        }

        touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touchPosition.z = 0;
        // With a zero direction, RaycastAll returns every collider that contains the point, so all
        // stacked items are found.
        RaycastHit2D[] temp = Physics2D.RaycastAll(touchPosition, Vector2.zero);

        items = new List<GameObject>();

        foreach (RaycastHit2D i in temp)
        {
            if (i.collider != null)
            {
                SpriteRenderer sr = i.collider.GetComponent<SpriteRenderer>();
                if (sr != null && sr.sortingLayerName == MiniItemMaker.layer)
                {
                    items.Add(sr.gameObject);
                }
            }
        }

        if (items.Count > 0)
        {
            if (!DialogConfig.activeSelf)
            {
                DialogConfig.SetActive(true);
            }

            // The sort is ascending, so the last item is the topmost; for orders 1, 4 and 2 the
            // item with order 4 is chosen, and items with equal order keep their hit order.
            items = items.OrderBy(p => p.GetComponent<SpriteRenderer>().sortingOrder).ToList();
            current = items[items.Count - 1];
            MiniItemManager.currentGameobject = current;
        }
    }

    void onTouchUpAction()
    {
        current = null;
    }
}
