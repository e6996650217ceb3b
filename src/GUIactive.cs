/*
 * Clicking this object's collider activates or deactivates the assigned GUI object according to
 * mode, so one script serves both open and close buttons.
 */
using UnityEngine;

public class GUIactive : MonoBehaviour {
    public enum MODE
    {
        SHOW,
        HIDE
    }
    public MODE mode;
    public GameObject myGUI;
	void Start () 
    {
	  
	}
	

	void Update () {
	    
	}
    void OnMouseDown()
    {
        switch (mode)
        {
            case MODE.SHOW:
                myGUI.SetActive(true);
                break;
            case MODE.HIDE:
                myGUI.SetActive(false);
                break;
        }
    }
}
