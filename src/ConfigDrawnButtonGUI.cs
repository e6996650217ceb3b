/*
 * A click puts the game into the text-editor step and configures the shared DrawnFinal drawer: it
 * is enabled and given this button's mode, while colour, cover texture and radius are overwritten
 * only when their flags are set.
 */
using UnityEngine;

public class ConfigDrawnButtonGUI : MonoBehaviour {

    public bool changeColor = true;
    public DrawnFinal.MODE myMode = DrawnFinal.MODE.CO;
    public DrawnFinal drawn;
    public Color myDrawnColor;
	
    public bool changeCoverTex;
    public Texture2D coverTex;

    public bool changeR;
    public int R = 30;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnMouseDown()
    {
        GamePlayManager.currentStep = GamePlayManager.STEP.TEXTEDITOR;
        drawn.enabled = true;
        drawn.mode = myMode;

        if (changeColor)
            drawn.myColor = myDrawnColor;

        if (changeCoverTex)
            drawn.coverTex = coverTex;

        if (changeR)
            drawn.R = R;
    }
}
