/*
 * Concrete eraser that always allows drawing. When clearing or filling finishes it runs EndStep
 * once, which notifies the checker, may wait until enough pieces are done, then plays effects and
 * slides the checker away before hiding itself.
 */
using UnityEngine;

public class ClearDust : CanEraseable {
	public GameObject checker;
	public GameObject winEffect;
	public AudioClip WinSound;
	public bool DelCheckerWhenEnd;
	bool isDone = false;
	public override bool Check_bool ()
	{
		return true;
	}

	public override void Before_Drawn ()
	{
		// Calling the setters again seeds the stroke start at the pointer once eraseTex exists.
		if (canClear)
			setCanClear (true);
		if (canFill)
			setCanFill (true);
	}

	public override void Finish_Fill ()
	{
		Debug.Log ("Finish Fill");
		if (canFill)
			EndStep ();
	}
	
	public override void Finish_Clear ()
	{
		Debug.Log ("Finish Clear" + gameObject.name);
		if (canClear)
			EndStep ();
	}

	void EndStep(){
		if (isDone)
			return;

		checkClearnDoneNNext check = checker.GetComponent<checkClearnDoneNNext>();
		if(check != null)
			check.OnShow();
		// If the checker has a ClearnDustAddIn, each call counts toward its numOfDust and returns
		// here until that count is reached.
		ClearnDustAddIn myAddIn= checker.GetComponent<ClearnDustAddIn>();
		if(myAddIn != null && myAddIn.canDel() == false)
			return ;
		
		isDone = true;
		if(winEffect != null)
			Instantiate(winEffect,transform.position,Quaternion.identity);
		
		
		if(transform.parent != null && transform.parent.collider2D != null){
			transform.parent.collider2D.enabled = false;
		}
		
		if(DelCheckerWhenEnd){
			if(WinSound)
				AudioSource.PlayClipAtPoint(WinSound,transform.position);
			// Slides the checker to (-5,0,0) over one second after a one-second delay, and then
			// onEnd runs on this object.
			iTween.MoveTo(checker,iTween.Hash("position", Vector3.left*5,"time",1,"oncomplete","onEnd","oncompletetarget",gameObject,"delay",1));
		}
	}

	void onEnd(){
		checker.SetActive(false);
		if(canClear){
			gameObject.SetActive(false);
			Destroy(this);
		}
	}

	public bool checkDone(){
		return isDone;
	}

	void OnDestroy(){
		Debug.Log ("Im DIE");

	}
}
