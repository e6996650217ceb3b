/*
 * Scene state is shared through static fields. Awake copies the inspector inputs into the statics
 * so other scripts can reach them without a reference, and Start shows the all-feet view. ShowAll
 * and ShowPer swap between the all-feet view and the per-foot view by toggling object groups, and
 * they record the mode in isAll. changeAllFeet and changeAllStaticSprite apply one design, or one
 * static sprite, to every foot in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlayManager : MonoBehaviour {
    public enum STEP
    {
        TEXTEDITOR, NOPE, MINIADD
    }

    /// <summary>
    /// Input handlers read this to decide which tool responds; MINIADD enables item dragging and
    /// keeps the item toolbar visible.
    /// </summary>
    public static STEP currentStep = STEP.NOPE;

    public Feet[] feets_input;
    public Feet BigFootInput;
    public Texture2D origilMongChanInput;
    public GameObject[] allThingsInput;
    public GameObject[] perThingsInput;
    public GameObject[] thing2HideWhenStartPerInput;
    public GameObject[] thing2HideWhenStartAllInput;

    public static Feet BigFoot;
    public static Feet currentFeet;
    public static List<Feet> feets;
    public static Texture2D origilMongChan;
    public static GameObject[] allThings;
    public static GameObject[] perThings;
    public static GameObject[] thingHideStartPer;
    public static GameObject[] thingHideStartAll;
    /// <summary>
    /// When this is null, changeAllStaticSprite hides every foot's static overlay instead of
    /// setting a sprite.
    /// </summary>
    public static Sprite staticSprite;

    public static bool isAll;

	// Use this for initialization
	void Awake () {
        feets = new List<Feet>(feets_input);
        BigFoot = BigFootInput;
        origilMongChan = origilMongChanInput;
        allThings = allThingsInput;
        perThings = perThingsInput;
        thingHideStartPer = thing2HideWhenStartPerInput;
        thingHideStartAll = thing2HideWhenStartAllInput;
	}
	
	// Use this for initialization
	void Start () {

        ShowAll();
        isAll = true;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void changeCurrentFeet()
    {

    }

    public static void changeAllFeet(Feet i)
    {
        foreach (Feet foot in feets)
        {
            foot.CopyFeet(i);
        }
    }

    public static void changeAllStaticSprite()
    {
        foreach (Feet foot in feets)
        {
            foot.changeStaticSprite(staticSprite);
        }
    }

    public static void ShowAll()
    {
        foreach (GameObject i in allThings)
        {
            i.SetActive(true);
        }

        foreach (GameObject i in perThings)
        {
            i.SetActive(false);
        }

        // This group is applied last, so an object that is also listed in allThings ends up
        // hidden.
        foreach (GameObject i in thingHideStartAll)
        {
            i.SetActive(false);
        }

        isAll = true;
        Debug.Log("show all");
    }

    public static void ShowPer()
    {
        foreach (GameObject i in allThings)
        {
            i.SetActive(false);
        }

        foreach (GameObject i in perThings)
        {
            i.SetActive(true);
        }

        // This group is applied last, so an object that is also listed in perThings ends up
        // hidden.
        foreach (GameObject i in thingHideStartPer)
        {
            i.SetActive(false);
        }

        isAll = false;

        Debug.Log("show per");
    }
}
