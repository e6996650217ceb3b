using UnityEngine;
using Xunit;

public class PaintTests : Scene
{
    SpriteRenderer nail;
    DrawnFinal drawn;

    public PaintTests()
    {
        nail = Drawn("BigNail", Vector3.zero, 200, 200, Color.white, typeof(DrawnFinal));
        drawn = nail.GetComponent<DrawnFinal>();
        GamePlayManager.currentStep = GamePlayManager.STEP.NOPE;
    }

    ConfigDrawnButtonGUI Tool(DrawnFinal.MODE mode, Color color)
    {
        ConfigDrawnButtonGUI tool = Make<ConfigDrawnButtonGUI>("Tool", new Vector3(3, 2, 0), typeof(BoxCollider2D));
        tool.GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
        tool.drawn = drawn;
        tool.myMode = mode;
        tool.myDrawnColor = color;
        return tool;
    }

    void Stroke(float fromX, float toX, float y = 0)
    {
        Host.Press(400 + fromX * 100, 300 + y * 100);
        Host.Frame();
        for (float x = fromX; x <= toX; x += 0.1f)
        {
            Host.Move(400 + x * 100, 300 + y * 100);
            Host.Frame();
        }
        Host.Release();
        Host.Frame();
    }

    Texture2D Painted { get { return nail.sprite.texture; } }

    [Fact]
    public void ToolPressThenStrokeColoursTheBigNail()
    {
        Tool(DrawnFinal.MODE.CO, new Color(1, 0, 0));
        Host.Frame();
        Click(new Vector3(3, 2, 0));
        Assert.Equal(GamePlayManager.STEP.TEXTEDITOR, GamePlayManager.currentStep);
        Assert.Equal(DrawnFinal.MODE.CO, drawn.mode);

        Stroke(-0.5f, 0.5f);

        Assert.Equal(new Color(1, 0, 0), Painted.GetPixel(100, 85));
        Assert.Equal(Color.white, Painted.GetPixel(100, 150));
    }
}
