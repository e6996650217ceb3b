/*
 * A level button is locked when its number exceeds the saved Level preference, which reads 0 if it
 * was never set; locking greys the button and its children and disables its collider.
 */
using UnityEngine;

public class LoadLevelChoose : MonoBehaviour {
	public int myLevel;
	int currentLevel;
	
	// Use this for initialization
	void Start () {
		currentLevel = PlayerPrefs.GetInt("Level");
		if(myLevel > currentLevel){
			UpdateColor();
            if(collider2D != null)
			    this.collider2D.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void UpdateColor(){
		this.GetComponent<SpriteRenderer>().color = Color.gray;
		foreach(Transform i in this.transform){
			i.GetComponent<SpriteRenderer>().color = Color.gray;
		}
	}
}
