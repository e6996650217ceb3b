using UnityEngine;

public class Cv : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Projecting this object's world position gives a 0..1 viewport point; pinning both
		// anchors there keeps the UI element at that spot.
		Vector2 worldPoint = this.gameObject.transform.position; 
		Vector2 p = Camera.main.WorldToViewportPoint(worldPoint) ;
		RectTransform rect = this.GetComponent<RectTransform>();
		rect.anchorMin = p;
		rect.anchorMax = p;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
