using UnityEngine;

public class UpdateLevel : MonoBehaviour {
	public int LevelToUnlock;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		int currentLevel = PlayerPrefs.GetInt("Level");
		// Only raises the stored level, so replaying an earlier level never locks later ones
		// again.
		if(currentLevel < LevelToUnlock){
			PlayerPrefs.SetInt("Level",LevelToUnlock);
			PlayerPrefs.Save();
		}
	}
}
