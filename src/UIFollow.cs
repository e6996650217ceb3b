using UnityEngine;

public class UIFollow : MonoBehaviour {

    public GameObject WorldObject;
    public RectTransform UI_Element;
    public Canvas canvas;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        RectTransform CanvasRect = canvas.GetComponent<RectTransform>();

        // Viewport 0..1 is scaled to the canvas size and shifted by half, giving an offset from
        // the centre. For example, x 0.75 on an 800-wide canvas gives 200. This matches only when
        // the element is anchored at the centre.
        Vector2 ViewportPosition = Camera.main.WorldToViewportPoint(WorldObject.transform.position);
        Vector2 WorldObject_ScreenPosition = new Vector2(
        ((ViewportPosition.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f)),
        ((ViewportPosition.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f)));

        //now you can set the position of the ui element
        UI_Element.anchoredPosition = WorldObject_ScreenPosition;
    }
}
