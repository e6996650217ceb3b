using UnityEngine;

public class Back2All : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        // Writes the edited big nail back onto the nail picked last; currentFeet is null until a
        // nail is tapped.
        GamePlayManager.currentFeet.CopyFeet(GamePlayManager.BigFoot);

        foreach (Transform i in GamePlayManager.currentFeet.minithingOnThis)
        {
            // Sticker colliders are turned off on the nail so only the big nail's stickers can be
            // dragged.
            i.collider2D.enabled = false;
        }
        GamePlayManager.ShowAll();
    }
}
