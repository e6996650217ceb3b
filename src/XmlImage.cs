/*
 * Shows a promo image loaded by the LoadXmlImage component on LoadAdsApp, using either its first
 * or its end sprite and store id depending on isFirst. In Awake the object deactivates itself when
 * TestConnect reports no connection or when the chosen sprite or id is missing; otherwise it
 * copies the sprite into the renderer. gotoLink destroys the object and opens the store page for
 * the chosen id through a market URL.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour
{
    public SpriteRenderer myXmlImage;
    public bool isFirst;
    TestConnect Testconnect;
    LoadXmlImage loadXmlImage;

    void Awake()
    {

        if (isFirst)
        {
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();


            // Deactivation here is never undone below: the next block can only deactivate again or
            // give the inactive object a sprite.
            if (!Testconnect.InternetConnect() || !Testconnect.Connected)//no internet connection
            {
                gameObject.SetActive(false);
            }

            if (Testconnect.Connected)
            {
                // A null or empty id counts as no image even when a sprite has loaded.
                if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == null || loadXmlImage.GooglePlayId == string.Empty)//no image yet
                {
                    gameObject.SetActive(false);

                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySprite;
                }
            }


        }
        else//End
        {
            // The same checks as the first branch, applied to the End sprite and id.
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();

            if (!Testconnect.InternetConnect() || !Testconnect.Connected)//no internet connection
            {
                gameObject.SetActive(false);
            }

            if (Testconnect.Connected)
            {
                if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty)//no image yet
                {
                    gameObject.SetActive(false);

                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySpriteEnd;
                }
            }


        }//END

    }

    void gotoLink()
    {
        if (isFirst)
        {
            if (loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != null || loadXmlImage.GooglePlayId != string.Empty)
            {
                Destroy(this.gameObject);
                // Unity defers Destroy to the end of the frame, so the URL still opens after the
                // destroy request.
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayId);
            }
        }
        else
        {//End
            if (loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty)
            {
                Destroy(this.gameObject);
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
            }
        }

    }

    void DestroyXmlImage()
    {
        Destroy(this.gameObject);
    }

    void Start() { }

    void Update() { }
    
}
