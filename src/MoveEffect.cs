/*
 * Moves the object from a start position to an end position with iTween, on start and/or on click.
 * Each end is either an offset from the object's position or another transform's position. Without
 * beginAfterDelay, Awake places the object at the start, fixes the end in world space, and lets
 * iTween apply the delay. With beginAfterDelay, nothing moves until the delay passes, and then
 * doAction2 works in local space. After each move finishes, onC records the local position as the
 * SimpleDrag start point.
 */
using UnityEngine;

public class MoveEffect : MonoBehaviour {
	public enum STARTPOSTIONMODE{
		USEOFFSETPOS,
		USEDIRECTPOS
	}
	public bool playOnClick;
	public STARTPOSTIONMODE StartMode = STARTPOSTIONMODE.USEOFFSETPOS;
	public STARTPOSTIONMODE EndMode = STARTPOSTIONMODE.USEOFFSETPOS;
	public Transform startPoint;
	public Vector3 startOffsetPos;
	public Transform endPoint;
	public Vector3 endOffsetPos;
	public iTween.LoopType looptype ;
	public iTween.EaseType easetype;
	public float time;
	public float delay;
	Vector3 endP;
	public bool beginAfterDelay = false;

	public bool playOnStart = true;
	
	// Use this for initialization

	void Awake(){
		if (!beginAfterDelay) {
						// oP is the position before placement, so both offsets are measured from
						// where the object sat in the scene.
						Vector3 oP = transform.position;
						if (StartMode == STARTPOSTIONMODE.USEDIRECTPOS)
								transform.position = startPoint.position;
						if (StartMode == STARTPOSTIONMODE.USEOFFSETPOS)
								transform.position = oP + startOffsetPos;
						if (EndMode == STARTPOSTIONMODE.USEDIRECTPOS)
								endP = endPoint.position;
						if (EndMode == STARTPOSTIONMODE.USEOFFSETPOS)
								endP = oP + endOffsetPos;
				}
	}
	void Start () {
		if (playOnStart)
			doAction ();
	}
	void onC(){
		SimpleDrag drag = GetComponent<SimpleDrag> ();
		if(drag != null)
			drag.setStartPoint(transform.localPosition);
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Clicks need a collider on the object, and each click starts another MoveTo toward the same
	/// end position.
	/// </summary>
	void OnMouseDown(){
		if (playOnClick) {
			doAction();
		}
	}

	void doAction(){
		if (!beginAfterDelay)
			iTween.MoveTo (gameObject, iTween.Hash ("position", endP, "easetype", easetype, "time", time, "delay", delay, "oncomplete", "onC", "looptype", looptype));
		else
			Invoke ("doAction2", delay);
	}

	void doAction2(){
		// Delayed variant works in local space; direct points are world positions, so the end is
		// taken into the parent's space.
		Vector3 oP = transform.localPosition;
		if (StartMode == STARTPOSTIONMODE.USEDIRECTPOS)
			transform.position = startPoint.position;
		if (StartMode == STARTPOSTIONMODE.USEOFFSETPOS)
			transform.localPosition = oP + startOffsetPos;
		if (EndMode == STARTPOSTIONMODE.USEDIRECTPOS)
			endP = transform.parent == null ? endPoint.position : transform.parent.InverseTransformPoint (endPoint.position);
		if (EndMode == STARTPOSTIONMODE.USEOFFSETPOS)
			endP = oP + endOffsetPos;
		iTween.MoveTo (gameObject, iTween.Hash ("position", endP, "easetype", easetype, "time", time, "oncomplete", "onC", "looptype", looptype,"islocal",true));
	}
}
