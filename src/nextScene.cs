/*
 * Loads the scene named nameLever after a delay, either immediately on Start when autoPlay is set
 * or on click. On click it raises its own sorting order and its children's by 10 so it draws above
 * its neighbours. LoadLever then waits DelayTime, pulses the object's scale to 1.2, waits one more
 * second and destroys every par-tagged object and the thing2Destroy list. Finally it loads through
 * GameManager.LoadLevel when useLoad is set, or through Application.LoadLevel otherwise.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {
	// Use this for initialization
	public bool autoPlay = true;
	public string nameLever;
	public AudioClip soundOnClick;
	
	public bool useLoad;
	
	public float DelayTime;
    public GameObject[] thing2Destroy; 
	// Use this for initialization
	void Start () {
		if(nameLever != null && autoPlay){
			if(soundOnClick != null)
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			
			StartCoroutine(LoadLever());
		}else{
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		if(nameLever != null)
		{
			if(soundOnClick != null)
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			
			SpriteRenderer sprTemp = GetComponent<SpriteRenderer>();
			sprTemp.sortingOrder += 10;
			
			foreach(Transform i in transform){
				SpriteRenderer sprChild = i.GetComponent<SpriteRenderer>();
				if(sprChild != null)
				{
					sprChild.sortingOrder += 10;
				}
			}
			
			StartCoroutine(LoadLever());
		}
		else{
			Debug.Log ("NO NAME LEVER");
		}
	}

    public void OnClick()
    {
        Debug.Log("On Click");
        // This entry point for UI events reuses the click path, including the sorting-order boost.
        OnMouseDown();
    }

    public void TestClick()
    {
        Debug.Log("You're test");
    }
	
	IEnumerator LoadLever(){
		yield return new WaitForSeconds(DelayTime);
		
		iTween.ScaleTo(this.gameObject,iTween.Hash (
			"scale",Vector3.one *1.2f,
			"time",1,
			"looptype",iTween.LoopType.pingPong
		));

        // This one-second wait gives the pulse time to be seen before the objects are destroyed
        // and the scene changes.
        yield return new WaitForSeconds(1);

        GameObject[] temp = GameObject.FindGameObjectsWithTag("par");
        foreach (GameObject i in temp)
        {
            Destroy(i);
        }

        foreach (GameObject i in thing2Destroy)
        {
            Destroy(i);
        }
				
		if(useLoad)
			GameManager.LoadLevel(nameLever);
		else
			Application.LoadLevel(nameLever);
	}
}
