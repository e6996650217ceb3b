using UnityEngine;

public class TextManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	    
	}
	void Update () 
    {
	    
	}

    /// <summary>
    /// y runs across start's width and x across its height. end must be at least that large and
    /// writable.
    /// </summary>
    public static void CopyText(Texture2D start, Texture2D end)
    {
        Texture2D from = start;
        Texture2D to = end;
        for (int y = 0; y < from.width; y++)
        {
            for (int x = 0; x < from.height; x++)
            {
                to.SetPixel(y, x, from.GetPixel(y, x));
            }
        }
      
        to.Apply();
    }
}
