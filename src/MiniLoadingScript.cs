/*
 * Shows a loading overlay whose sprite is revealed step by step over seven seconds, then loads the
 * next scene. Call shows the overlay, hides the banner and sets the animator stage; CallTimeCount
 * must be started as a coroutine to run the timer. NextScene hides the overlay and restores the
 * banner.
 */
using UnityEngine;
using System.Collections;

public class MiniLoadingScript : MonoBehaviour {

	public GameObject LoadingObject;
	private int TimeToLoad = 7;
	private Sprite tempSprite;
	private SpriteRenderer sr;
    /// <summary>
    /// These are static, so the cap of 4 interstitials in showInterStitial holds across every
    /// instance and scene load, while totalShow counts every call.
    /// </summary>
    private static int numAdsShow = 0;
    private static int totalShow = 0;
	public Animator ani; 
	// Use this for initialization
	void Start () {
		sr = LoadingObject.GetComponent<SpriteRenderer>();
		tempSprite = sr.sprite;
		LoadingObject.SetActive(false);
	}

	public void Call(){
		Debug.Log("call loading");
		LoadingObject.SetActive(true);
		MyAdsManager.HideBanner ();
		ani.SetInteger("stage",0);
		ani.SetInteger("stage",1);
		
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator CallTimeCount(){
       
	  for(int i=1;i<=TimeToLoad;i++){
            Debug.Log(i+" s");
			yield return new WaitForSeconds(1f);
        
			// After second i, SpriteCutter.Cut is passed the fraction i/7; for example, 3/7 ≈ 0.43
			// after three seconds and 1 at the end.
			sr.sprite = SpriteCutter.Cut (tempSprite, 1, (i)*(1f/TimeToLoad), Vector2.zero);
            if (i == 5)
            {
                // The interstitial is requested at second 5 of 7, without the count cap that
                // showInterStitial applies.
                MyAdsManager.ShowInterStitial();
            }
		} 

		Debug.Log ("LOAD DONE");
        // When no next level name is set, scene index 0 loads.
        if (GameManager.nextLevelname != null)
        {
            Application.LoadLevel(GameManager.nextLevelname);
        }
        else
        {
            Application.LoadLevel(0);//backtomenu
        }
	} 

    public void showInterStitial()
    {
        if (numAdsShow < 4)
        {
            numAdsShow++;
            MyAdsManager.ShowInterStitial();
        }//ad show
       
        totalShow++;
    }

    public void NextScene()
    {
        MyAdsManager.ShowBanner();
        LoadingObject.SetActive(false);
    }
    void OnDestroy()
    {

    }
}
