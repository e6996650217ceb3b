using UnityEngine;
using System.Collections;

/// <summary>
/// On "LoadAdsApp": Connected tells whether url could be fetched at start.
/// </summary>
public class TestConnect : MonoBehaviour {
    public string url = "http://localhost/";
    public bool Connected;

	IEnumerator Start () {
        WWW www = new WWW(url);
        yield return www;
        Connected = string.IsNullOrEmpty(www.error);
	}

    public bool InternetConnect()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
