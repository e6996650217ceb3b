using UnityEngine;

/// <summary>
/// On "CameraP": while EnableBanner is on, the camera leaves the banner's strip at the bottom of the
/// screen free; otherwise it fills the screen.
/// </summary>
public class FullScreen : MonoBehaviour {
    public bool EnableBanner = true;
    public float bannerHeight = 50;

	void Update () {
        float strip = EnableBanner ? bannerHeight / Screen.height : 0;
        camera.rect = new Rect(0, strip, 1, 1 - strip);
	}
}
