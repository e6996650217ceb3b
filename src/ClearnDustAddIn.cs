using UnityEngine;

public class ClearnDustAddIn : MonoBehaviour {
	int numDone = 0;
	public int numOfDust = 1;
	// Use this for initialization
	void Start () {
		numDone = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Counts each call; true from the numOfDust-th call on.
	/// </summary>
	public bool canDel(){
		numDone++;
		if (numDone < numOfDust)
			return false;

		return true;
	}

}
