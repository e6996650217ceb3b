using UnityEngine;

public class DialogShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The labels are set before showDialog so the dialog opens with them.
		DialogManager.Instance.SetLabel("YES", "CANCEL", "NO");
        showDialog();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void showDialog()
    {
        // Nothing is done with the result; the dialog only shows help.
        DialogManager.Instance.ShowSubmitDialog("Help", "Tap to ..", (result) =>
        {
            if (result)
            {
            }
        });
    }
}
