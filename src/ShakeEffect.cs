/*
 * Shakes the object's position by amount with iTween for time seconds after delay, looping
 * according to looptype. This runs on Start when useOnStart is set and on click when useOnClick is
 * set.
 */
using UnityEngine;

public class ShakeEffect : MonoBehaviour {
	public bool useOnStart = true;
	public bool useOnClick;
	public Vector3 amount = Vector3.zero;
	public float time = 1;
	public float delay;
	public iTween.LoopType looptype; 

	// Use this for initialization
	void Start () {
		if (useOnStart) {
			doAction();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		if (useOnClick)
			doAction ();
    }
	
	void doAction(){
		iTween.ShakePosition(this.gameObject,iTween.Hash(
			"amount",amount,
			"time",time,
			"delay",delay,
			"looptype",looptype
			));
	}
}
