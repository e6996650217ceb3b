/*
 * Optionally sets the renderer's sorting order to layer, and optionally destroys the object
 * timeLife seconds after Awake; both flags are read only once, in Awake.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {
    public bool IsSortLayer = false;
    public bool IsDestroy = false;
    public int layer;
    public float timeLife;
	void Awake()
    {
        if (IsSortLayer) renderer.sortingOrder = layer;
        if (IsDestroy) Invoke("Kill", timeLife);
    }
    void Kill()
    {
        Destroy(this.gameObject);
    }
    void Start()
    {
        
    }

    void Update()
    {

    }
}
