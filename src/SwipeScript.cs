/*
 * Base class that eases the object toward NewPotision and turns quick touch flicks into one of
 * four virtual swipe hooks for subclasses to override.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {
	bool isSwipe = false;
	Vector2 fingerStartPos = Vector2.zero;
	private float fingerStartTime = 0.0f;
	
	void Start () {
		NewPotision = transform.position;
	}
	
	private float minSwipeDist = 50.0f;
	private float maxSwipeTime= 0.5f;
	protected Vector3 NewPotision;
	void Update () {
		// Moves 10×deltaTime of the remaining distance each frame (about a sixth at 60 fps), so
		// the object glides toward NewPotision.
		transform.position = Vector3.Lerp(transform.position, NewPotision, 10* Time.deltaTime);
		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				switch (touch.phase) {
				case TouchPhase.Began :
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;
					
				case TouchPhase.Canceled :
					isSwipe = false;
					break;
					
				case TouchPhase.Ended :
					
					float gestureTime = Time.time - fingerStartTime; 
					float gestureDist = (touch.position - fingerStartPos).magnitude; 
					
					// A swipe needs less than 0.5 s and more than 50 pixels between the touch's
					// start and end.
					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) { 
						Vector2 direction = touch.position - fingerStartPos;
						Vector2 swipeType = Vector2.zero;
						
						// The larger axis wins and ties go vertical, so exactly one hook fires per
						// swipe.
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						} 
						else {
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}
						
						if (swipeType.x != 0.0f) { 
							if (swipeType.x > 0.0f ) { 
								OnSwipeRight();
							} 
							else { 
								OnSwipeLeft();
							}
							
						}
						
						if (swipeType.y != 0.0f) { 
							if (swipeType.y > 0.0f) { 
								OnSwipeUp();
							} 
							else { 
								OnSwipeDown(); 
							}
						} 
					}
					break;
				}
			}
		}
	}
	
	public virtual void OnSwipeRight() {
		
	}
	
	public virtual void OnSwipeLeft() { 
		
	}
	
	public virtual void OnSwipeUp() { 
		
	}
	
	public virtual void OnSwipeDown() { 
		
	}
}
