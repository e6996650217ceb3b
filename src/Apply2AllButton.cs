/*
 * A click opens a yes/no dialog, and only a yes switches to the all-nails view and copies the
 * BIGFeet design onto every foot.
 */
using UnityEngine;

public class Apply2AllButton : MonoBehaviour {
    public Feet BIGFeet;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        showDialog();
    }

    public void showDialog()
    {
        DialogManager.Instance.ShowSelectDialog("Apply to All", "Are you sure want to apply this design to all nails?", (result) =>
        {
            if (result)
            {
                doAction();
            }
        });
    }

    void doAction()
    {
        GamePlayManager.ShowAll();
        // ShowAll runs first, and then each foot in the shared list copies BIGFeet.
        GamePlayManager.changeAllFeet(BIGFeet);
    }
}
