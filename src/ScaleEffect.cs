/*
 * Scales the object from its current size to targetScale with iTween, using the given time, delay,
 * loop type and easing. This runs on Start when playOnStart is set and on click when playOnClick
 * is set.
 */
using UnityEngine;

public class ScaleEffect : MonoBehaviour
{
    public bool playOnStart = true;
	public bool playOnClick;
	
	Vector3 startScale;
	
	public Vector3 targetScale;
	public float time;
	public float delay;
	
	public iTween.LoopType loopType;
	public iTween.EaseType easetype;

	void Awake ()
	{
		startScale = transform.localScale;
	}

	// Use this for initialization
	void Start ()
	{
        if(playOnStart){
			doAction ();
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseDown(){
		if (playOnClick)
			doAction ();
    }
	
	void doAction(){
		
		// oncomplete asks this object for a method named onC.
		iTween.ScaleTo (this.gameObject, iTween.Hash(
			"scale",targetScale,
			"time",time,
			"delay",delay,
			"looptype",loopType,
			"easetype",easetype,
			"oncomplete","onC",
			"oncompletetarget",this.gameObject
			));
	}
}
