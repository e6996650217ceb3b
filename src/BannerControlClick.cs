using UnityEngine;

public class BannerControlClick : MonoBehaviour {

    public bool turnOn = false;
    public bool turnOff = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        // With both flags set, show then hide runs, so the banner ends hidden.
        if (turnOn)
        {
            MyAdsManager.ShowBanner();
        }
        if (turnOff)
        {
            MyAdsManager.HideBanner();
        }
    }
}
