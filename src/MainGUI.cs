/*
 * A menu tab button that, when pressed, sets the shared game step, moves a selection marker under
 * itself, plays a click sound and swaps which panel is shown. The panel's parent slides 5 units
 * down and back up with iTween, and change re-enables only the children tagged Button, shows
 * myGUI2Show and slides the parent back to its start. The first press activates a loading object,
 * and on an end screen the first press checks a connection flag before it shows extra menus and
 * turns banners off.
 */
using UnityEngine;

public class MainGUI : MonoBehaviour {

    public GameObject myGUI2Show;
    public GameObject showPanel;
    public GameObject mySelectEffect;

    public AudioClip soundButton;

    public GamePlayManager.STEP myStep = GamePlayManager.STEP.NOPE;

    private Vector3 hidePos;
    private Vector3 startPos;

    iTween.EaseType easetype = iTween.EaseType.easeOutCirc;

    public GameObject LoadingObject;
    bool loadOnce = false;

    public bool isEnd = false;
    public GameObject menu1;
    public GameObject menu2;
    public GameObject menu3;
    TestConnect Connect;
    bool showEndOnce = true;

	// Use this for initialization
	void Start () {
        // The parent's starting position is the shown position and hidePos lies 5 units below it;
        // for example, a start of (0,2,0) gives a hidden position of (0,-3,0).
        startPos = myGUI2Show.transform.parent.position;
        hidePos = startPos - new Vector3(0, 5, 0);

        if (mySelectEffect != null)
        {
            mySelectEffect.SetActive(false);
        }

        if (showPanel != null)
        {
            showPanel.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onButtonDownListener()
    {
        if (loadOnce == false)
        {
            if (LoadingObject != null)
            {
                LoadingObject.SetActive(true);
            }
            loadOnce = true;
        }

        if (isEnd)
        {
            // showEndOnce limits the connection check to the first press, so if there was no
            // connection then, later presses never show the extra menus.
            if (showEndOnce)
            {
                showEndOnce = false;
                Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
                if (Connect.Connected)
                {
                    MyAdsManager.HideBanner();
                    GameObject.Find("CameraP").GetComponent<FullScreen>().EnableBanner = false;
                    menu3.GetComponent<LoaingBanner>().isSpecialCase = true;
                    menu1.SetActive(true);
                    menu2.SetActive(true);
                }
            }  
        }

        GamePlayManager.currentStep = myStep;

        if (mySelectEffect != null)
        {
            // The marker sits 0.1 units below the button.
            mySelectEffect.transform.position = this.transform.position - new Vector3(0,0.1f,0);
        }

        if (soundButton != null)
        {
            AudioSource.PlayClipAtPoint(soundButton, Vector3.zero);
        }

        if (mySelectEffect != null)
        {
            mySelectEffect.SetActive(true);
        }

        // Stopping any running tween first keeps a quick second press from competing with an
        // unfinished slide.
        iTween.Stop(myGUI2Show.transform.parent.gameObject);

        if (showPanel != null)
        {
            // If the panel is already open, the parent snaps to its shown spot and slides down,
            // and change then slides it back up with the new content; otherwise the panel opens
            // and slides up directly from the hidden position.
            if (showPanel.activeSelf)
            {
                myGUI2Show.transform.parent.position = startPos;

                iTween.MoveTo(myGUI2Show.transform.parent.gameObject, iTween.Hash(
                    "position", hidePos,
                    "time", 0.5f,
                    "oncomplete", "change",
                    "easetype", easetype
                    ));

                // This timer runs change once the 0.5-second slide-down has finished.
                Invoke("change", 0.5f);
            }
            else
            {
                showPanel.SetActive(true);
                myGUI2Show.transform.parent.position = hidePos;
                change();
            }
        }
    }

    void change()
    {
        // Every child without the Button tag is hidden, so apart from Button-tagged children only
        // myGUI2Show, which is re-enabled next, stays visible.
        foreach (Transform i in myGUI2Show.transform.parent)
        {
            if (i.tag == "Button")
            {
                i.gameObject.SetActive(true);
            }
            else
            {
                i.gameObject.SetActive(false);
            }
        }

        myGUI2Show.SetActive(true);

        iTween.MoveTo(myGUI2Show.transform.parent.gameObject, iTween.Hash(
            "position", startPos,
            "time", 0.5f, 
            "easetype",easetype
            ));
    }
}
