using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The one dialog of the scene: a panel, hidden until shown, with a title, a message and yes, cancel
/// and no buttons; a button hides it and calls back true for yes, false otherwise.
/// </summary>
public class DialogManager : MonoBehaviour {
    public static DialogManager Instance;

    public GameObject panel;
    public Text title;
    public Text message;
    public GameObject cancelButton;
    public GameObject noButton;
    public Text yesLabel;
    public Text cancelLabel;
    public Text noLabel;

    Action<bool> callback;

	void Awake () {
        Instance = this;
        panel.SetActive(false);
	}

    public void SetLabel(string yes, string cancel, string no)
    {
        yesLabel.text = yes;
        cancelLabel.text = cancel;
        noLabel.text = no;
    }

    /// <summary>
    /// Asks with yes and cancel.
    /// </summary>
    public void ShowSubmitDialog(string titleText, string messageText, Action<bool> onResult)
    {
        Show(titleText, messageText, onResult, cancelButton);
    }

    /// <summary>
    /// Asks with yes and no.
    /// </summary>
    public void ShowSelectDialog(string titleText, string messageText, Action<bool> onResult)
    {
        Show(titleText, messageText, onResult, noButton);
    }

    void Show(string titleText, string messageText, Action<bool> onResult, GameObject otherButton)
    {
        title.text = titleText;
        message.text = messageText;
        callback = onResult;
        cancelButton.SetActive(otherButton == cancelButton);
        noButton.SetActive(otherButton == noButton);
        panel.SetActive(true);
    }

    public void OnYes()
    {
        Answer(true);
    }

    public void OnCancel()
    {
        Answer(false);
    }

    public void OnNo()
    {
        Answer(false);
    }

    void Answer(bool result)
    {
        panel.SetActive(false);
        Action<bool> onResult = callback;
        callback = null;
        if (onResult != null)
            onResult(result);
    }
}
