using UnityEngine;

public class CallLoad : MonoBehaviour {
	MiniLoadingScript miniLoading;

	// Use this for initialization
	void Start () {
		// Found once in Start; callLoad throws if there is no MiniLoadingScript in the scene.
		miniLoading = FindObjectOfType(typeof(MiniLoadingScript)) as MiniLoadingScript;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown(){
		
		callLoad ();
	}

	public void callLoad(){
		// The mini loading is only called while fewer than 4 ads have been shown.
		if (MyAdsManager.GetNumAdsShow() <4) {
			miniLoading.Call ();
		}
	}
}
