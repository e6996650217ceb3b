using UnityEngine;
using System;
using System.Collections;
using System.Xml;

/// <summary>
/// On "LoadAdsApp": reads the promotion XML at url, then its two images (paths relative to the XML),
/// and fills the sprites and store ids that XmlImage shows.
/// </summary>
public class LoadXmlImage : MonoBehaviour {
    public string url = "http://localhost/promo.xml";
    public Sprite mySprite;
    public string GooglePlayId;
    public Sprite mySpriteEnd;
    public string GooglePlayIdEnd;

	IEnumerator Start () {
        WWW xml = new WWW(url);
        yield return xml;
        if (!string.IsNullOrEmpty(xml.error))
            yield break;

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml.text);

        WWW image = new WWW(ImageUrl(doc, "image"));
        yield return image;
        mySprite = MakeSprite(image);
        GooglePlayId = doc.SelectSingleNode("promo/id").InnerText;

        WWW imageEnd = new WWW(ImageUrl(doc, "imageEnd"));
        yield return imageEnd;
        mySpriteEnd = MakeSprite(imageEnd);
        GooglePlayIdEnd = doc.SelectSingleNode("promo/idEnd").InnerText;
	}

    string ImageUrl(XmlDocument doc, string name)
    {
        return new Uri(new Uri(url), doc.SelectSingleNode("promo/" + name).InnerText).AbsoluteUri;
    }

    static Sprite MakeSprite(WWW www)
    {
        if (!string.IsNullOrEmpty(www.error))
            return null;
        Texture2D tex = www.texture;
        return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    }
}
