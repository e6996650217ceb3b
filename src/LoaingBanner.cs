/*
 * Runs a timed loading screen that decides when to show an interstitial, then closes the screen
 * and restores the banner. On the first enable it hides the banner, reads loadTime, showTime and
 * caseToUse from the LoadRemotePolicy component on LoadAdsApp, and starts one of three flows:
 * progress first and ad after, ad during progress, or ad first with no wait. The timed flows tick
 * once a second through InvokeRepeating and end in Next, which closes the screen directly or
 * through next2. The tick counter, the cached timings and the pending invokes are the state these
 * methods share.
 */
using UnityEngine;

public class LoaingBanner : MonoBehaviour {
    /// <summary>
    /// Found by name only in docase1; startCaseone relies on that having run first.
    /// </summary>
    GameObject bar;
    int loadTime=5;
    int showTime = 2;

    int caseToUse = 2;
    /// <summary>
    /// Starts at 0 for case 1 and at -1 for cases 2 and 3, because case 2 counts once immediately
    /// before its per-second ticks begin.
    /// </summary>
    int timeSpend = -1;

    public bool isSpecialCase;

    public GameObject loadingDone;



    /// <summary>
    /// The full flow runs only on the first enable; every later enable just hides the loading
    /// screen.
    /// </summary>
    bool loadOnce = true;
	void OnEnable () {

        if (loadOnce)
        {
            loadOnce = false;
        }
        else
        {
            loadingDone.SetActive(false);//disable load banner
            return;
        }
             
        // The banner stays hidden and FullScreen is kept from re-enabling it while loading; Next
        // or next2 restores both unless isSpecialCase is set.
        MyAdsManager.HideBanner();
        GameObject.Find("CameraP").GetComponent<FullScreen>().EnableBanner = false;
        // These remote values replace the field defaults of 5, 2 and 2.
        loadTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
        showTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
        caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;
        // The progress animation stays off until the chosen flow sets its speed.
        GameObject.Find("barprogress2").GetComponent<Animator>().enabled = false;

        // A caseToUse outside 1 to 3 starts no flow, so the loading screen stays up.
        switch (caseToUse)
        {
            case 1://progress trước ad sau
                timeSpend = 0;
                docase1();
                break;
            case 2://ad + progrss
                timeSpend = -1;
                docase2();
                break;
            case 3://ad trước progress sau
                timeSpend = -1;
                docase3();
                break;
        }
	}
    void loadingCase()
    {
        timeSpend++;
        
        Debug.Log("timer " + timeSpend);
        // With loadTime 5 and the first tick at one second, timeSpend reaches 5 after about five
        // seconds, and the flow ends.
        if (timeSpend >= loadTime)
        {
            CancelInvoke();
            Next();
        }
    }
    public void startCaseone()
    {
            bar.SetActive(true);
            // The speed scales the animation to the load time; for example, loadTime 5 gives 2 / 5
            // = 0.4.
            float animationShow = 2 / (float)loadTime;
            Debug.Log("animationShow " + animationShow);
            GameObject.Find("barprogress2").GetComponent<Animator>().speed = animationShow;
            GameObject.Find("barprogress2").GetComponent<Animator>().enabled = true;
            InvokeRepeating("loadingCase", 1, 1);
    }
    void docase1()//progress trước ad sau
    {
        bar = GameObject.Find("bar");
        bar.SetActive(false);

        // Interstitials are offered only while fewer than 4 have been shown.
        if (MyAdsManager.GetNumAdsShow() < 4)
        {
            Debug.Log("MyAdsManager.interstitial.IsLoaded()  " + MyAdsManager.interstitial.IsLoaded());
            if (MyAdsManager.interstitial.IsLoaded())
            {
                // Progress starts half a second after the interstitial is requested.
                Invoke("startCaseone", 0.5f);
                MyAdsManager.ShowInterStitial();
            }
            else
            {
                startCaseone();
            }
        }
        else
        {
            startCaseone();
        }

    }


    void docase2()//ad + progrss
    {

        float animationShow = 2 / (float)loadTime;
        
        GameObject.Find("barprogress2").GetComponent<Animator>().speed = animationShow;
        GameObject.Find("barprogress2").GetComponent<Animator>().enabled = true;
        
        // This first count runs immediately and moves timeSpend from -1 to 0, so with loadTime 0
        // it already reaches Next.
        doLoadingCount();
        
        // With loadTime 0 there is no ticking: the ad is shown at once if allowed and ready,
        // otherwise the screen just closes.
        if (loadTime == 0)
        {
            if (MyAdsManager.GetNumAdsShow() < 4 )
            {
                if (MyAdsManager.interstitial.IsLoaded())
                {
                    CancelInvoke();
                    Next();
                    MyAdsManager.ShowInterStitial();
                }
                else//admob ad not load yet
                {
                    Next();
                }

            }
            else
            {
                Next();
            }
        }
        else
        {
            InvokeRepeating("doLoadingCount",1,1);
        }

        
        
    }


    void docase3()//ad trước progress sau
    {
        GameObject.Find("bar").SetActive(false);

        if (MyAdsManager.GetNumAdsShow() < 4)
        {
            if (MyAdsManager.interstitial.IsLoaded())
            {
                MyAdsManager.ShowInterStitial();
            }
        }
        // Next runs right after the show request, so case 3 closes the loading screen without
        // waiting.
        Next();
    }


    void ShowInterStitial()
    {
        // This is tried on every tick once showTime is reached; while the ad is not ready it does
        // nothing, so the ad can still appear on any later tick up to loadTime.
        if (MyAdsManager.GetNumAdsShow() < 4 && MyAdsManager.interstitial.IsLoaded())
        {
             CancelInvoke();
            Next();
            MyAdsManager.ShowInterStitial();
           
        }
    }

	void Update () {
	    
	}

    void doLoadingCount()
    {
        timeSpend++;

        Debug.Log("timer " + timeSpend);
        // Both checks can fire on the same tick: with loadTime 5 and showTime 2, the ad is tried
        // from tick 2 on, and at tick 5 the screen closes whether or not it appeared.
        if (timeSpend >= loadTime)
        {
            CancelInvoke();
            Next();
        }
        if (timeSpend >= showTime)
        {
            ShowInterStitial();
        }
    }

    public void next2()
    {
        // CancelInvoke also stops this repeating call, so next2 acts once after its 0.2 second
        // delay.
        CancelInvoke();
        loadingDone.SetActive(false);
        if (!isSpecialCase)
        {
            GameObject.Find("CameraP").GetComponent<FullScreen>().EnableBanner = true;
            MyAdsManager.ShowBanner();
        }
    }
    public void Next()
    {
        switch (caseToUse)
        {
            // Cases 1 and 2 close through next2 after 0.2 seconds; case 3 closes at once.
            case 1://progress trước ad sau
                InvokeRepeating("next2", 0.2f, 0.2f);
                break;
            case 2://ad + progrss
                InvokeRepeating("next2", 0.2f, 0.2f);
                break;
            case 3://ad trước progress sau
                loadingDone.SetActive(false);
                if (!isSpecialCase)
                {
                    GameObject.Find("CameraP").GetComponent<FullScreen>().EnableBanner = true;
                    MyAdsManager.ShowBanner();
                }
                break;

        }
    }

    void OnDestroy()
    {

    }
}
