using UnityEngine;

public class setLayer : MonoBehaviour {
	public int LayerSort;
	public string LayerName;
	
	// Use this for initialization
	void Start () {
		// Needs a Renderer on this object; the values from the inspector replace the ones set in
		// the editor.
		renderer.sortingOrder = LayerSort;
		renderer.sortingLayerName = LayerName;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
