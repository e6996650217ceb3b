/*
 * Static colour comparisons that ignore alpha.
 */
using UnityEngine;

public class ColorDes : MonoBehaviour {
	public Color a ;
	public Color b;
	
	// Use this for initialization
	void Start () {
		Compare (a, b);
	}
	
	// Update is called once per frame
	void Update () {
	}
 
	public static bool Compare(Color x, Color y){
		// Returns true when the RGB Euclidean distance is under 0.1. For example, (1,0,0) and
		// (0.95,0.05,0) differ by about 0.071.
		Color difference = x-y;
		Vector3 rgbDifference = new Vector3(difference.r,difference.g,difference.b);
		if(rgbDifference.magnitude<0.1f){  
			return true;
		}
		return false;
	}

	public static bool CompareValue(Color x, Color y,float value){
		Color difference = x-y;
		Vector3 rgbDifference = new Vector3(difference.r,difference.g,difference.b);
		if(rgbDifference.magnitude<value){
			return true;
		}
		return false;
	}
}
