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
    /// Copies every pixel of from to the same place in to, which must be at least that large and
    /// writable.
    /// </summary>
    public static void CopyText(Texture2D from, Texture2D to)
    {
        for (int x = 0; x < from.width; x++)
        {
            for (int y = 0; y < from.height; y++)
            {
                to.SetPixel(x, y, from.GetPixel(x, y));
            }
        }
      
        to.Apply();
    }
}
