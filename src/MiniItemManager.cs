/*
 * Each toolbar button acts on the shared currentGameobject, the item picked elsewhere, according
 * to its Action: scale up or down by 0.1 within bounds, rotate 10 degrees either way, close the
 * toolbar, or delete the item and close. The toolbar is this object's parent, and each Update
 * hides it while the step is not MINIADD or the all-feet view is shown. A pressed button grows to
 * 1.1 until it is released.
 */
using UnityEngine;
using System;

public class MiniItemManager : MonoBehaviour {
    public enum Action
    {
        zoomBig, zoomSmall, rotationL, rotaionR, del, exit
    }
    
    public GameObject startThing;
    public static GameObject currentGameobject;

    public MiniItemManager.Action myAction;

    public AudioClip mySound;

    // Use this for initialization
	void Start () {
	    if(startThing != null)
        {
            // The field is static, so among instances with startThing set, whichever runs Start
            // last sets the initial target.
            currentGameobject = startThing;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (GamePlayManager.currentStep != GamePlayManager.STEP.MINIADD || GamePlayManager.isAll)
        {
            transform.parent.gameObject.SetActive(false);
        }
	}

    void OnMouseDown()
    {
        if (currentGameobject == null)
        {
            return;
        }

        this.transform.localScale = new Vector3(1.1f, 1.1f, 1);

        if (mySound != null)
        {
            AudioSource.PlayClipAtPoint(mySound, Vector3.zero);
        }

        switch (myAction)
        {
            case MiniItemManager.Action.zoomSmall:

                // The bound is checked before the step, so the floor can be passed by one step:
                // 0.55 becomes 0.45 and then stops shrinking.
                if (currentGameobject.transform.localScale.x > 0.5f)
                { 
                    currentGameobject.transform.localScale -= new Vector3(0.1f, 0.1f, 0);
                }

                break;

            case MiniItemManager.Action.zoomBig:
                // The same rule applies upward: 1.45 becomes 1.55 and then stops growing.
                if (currentGameobject.transform.localScale.x < 1.5f)
                {
                    currentGameobject.transform.localScale += new Vector3(0.1f, 0.1f, 0);
                }

                break;

            case MiniItemManager.Action.rotaionR:
                // The Euler angles are read back and rebuilt, so z grows by 10 each press; for
                // example 350 becomes 360, which is the same as 0.
                Vector3 tmpR = currentGameobject.transform.eulerAngles;
                tmpR += new Vector3(0,0,10);
                currentGameobject.transform.rotation = Quaternion.Euler(tmpR);
                break;

            case MiniItemManager.Action.rotationL:
                Vector3 tmpL = currentGameobject.transform.eulerAngles;
                tmpL -= new Vector3(0, 0, 10);
                currentGameobject.transform.rotation = Quaternion.Euler(tmpL);
                break;

            case MiniItemManager.Action.exit:
                transform.parent.gameObject.SetActive(false);
                break;

            case MiniItemManager.Action.del:
                // The static reference still points at the destroyed object, which Unity compares
                // as equal to null, so the check at the top ignores later presses.
                Destroy(currentGameobject);
                transform.parent.gameObject.SetActive(false);
                break;

            default:
                break;
        }
    }

    void OnMouseUp()
    {
        this.transform.localScale = Vector3.one;
    }
}
