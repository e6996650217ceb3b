using UnityEngine;

public class Cv : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Projecting this object's world position gives a 0..1 viewport point; pinning both
		// anchors there keeps the UI element at that spot.
		Vector2 viewportPoint = (Vector2)this.gameObject.transform.position; 
		Vector2 p = (Vector2)Camera.main.WorldToViewportPoint(viewportPoint) ;
		RectTransform tt = this.GetComponent<RectTransform>() as RectTransform;
		tt.anchorMin = p;
		tt.anchorMax = p;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
