/*
 * Rotates the object to targetRotation with iTween on start if playOnStart is set, and on each
 * click if playOnClick is set, using the configured time, delay, loop type and easing.
 */
using UnityEngine;

public class RotationEffect : MonoBehaviour {
	public bool playOnClick;
	Vector3 startRotaion;
	public Vector3 targetRotation;
	public float time ;
	public float delay;
	public iTween.LoopType loopType;
	public iTween.EaseType easetype;
	public bool playOnStart = true;
	void Start () {
		if (playOnStart)
			doAction ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if (playOnClick) {
			doAction();
		}
	}

	void doAction(){
		iTween.RotateTo(gameObject,iTween.Hash ("rotation", targetRotation,"time",time,"delay",delay,"looptype",loopType,"easetype",easetype));
	}
}
