/*
 * Counts OnShow calls. From the numOfDust-th call on, it shows myO and slides it to newPos over
 * one second, after which onE stores myO's local position as its SimpleDrag start point.
 */
using UnityEngine;

public class checkClearnDoneNNext : MonoBehaviour {
	int numDone = 0;
	private bool isshow = false;
	public Transform newPos;
	private ClearDust[] myClearns;
	public GameObject myO;
	public int numOfDust = 1;
	// Use this for initialization
	void Start () {
		isshow = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isshow)
			return;
	}

	public void OnShow(){
		if (isshow)
			return;

		numDone++;
		// For example, with numOfDust 3 the first two calls only add to the count.
		if (numDone < numOfDust)
			return;
		myO.SetActive (true);
		iTween.MoveTo (myO, iTween.Hash ("position", newPos, "time", 1, "oncomplete", "onE","oncompletetarget", gameObject));
	}

	void onE(){
		SimpleDrag drag = myO.GetComponent<SimpleDrag> ();
		if(drag != null)
			drag.setStartPoint(myO.transform.localPosition);
	}

	bool isClearnDone(){
		foreach(ClearDust dust in myClearns){
			if(dust != null)
				return false;
		}
		return true;
	}

	void OnDisable(){
	}
}
