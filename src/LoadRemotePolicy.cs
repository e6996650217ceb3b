using UnityEngine;
using System.Collections;
using System.Xml;

/// <summary>
/// On "LoadAdsApp": the loading screen's policy, read from the XML at url; a value the XML lacks,
/// or all of them when it can't be read, keeps its default.
/// </summary>
public class LoadRemotePolicy : MonoBehaviour {
    public string url = "http://localhost/policy.xml";
    public int loadTime = 5;
    public int showTime = 2;
    public int caseToUse = 2;

	IEnumerator Start () {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
            yield break;

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(www.text);
        loadTime = Read(doc, "loadTime", loadTime);
        showTime = Read(doc, "showTime", showTime);
        caseToUse = Read(doc, "caseToUse", caseToUse);
	}

    static int Read(XmlDocument doc, string name, int fallback)
    {
        XmlNode node = doc.SelectSingleNode("policy/" + name);
        int value;
        return node != null && int.TryParse(node.InnerText, out value) ? value : fallback;
    }
}
