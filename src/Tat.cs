using UnityEngine;

public class Tat : MonoBehaviour {
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    /// <summary>
    /// Uses raw screen pixels, which line up only on a screen-space overlay canvas.
    /// </summary>
    public void OnDrag()
    {
        transform.position = Input.mousePosition;
    }
    
}
