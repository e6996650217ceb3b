/*
 * Tests DrawnFinal painting on a 200×200 white sprite: a ConfigDrawnButtonGUI press sets the mode,
 * the colour and the step, and mouse strokes then paint in that mode. Pixel checks assume 100
 * texture pixels per world unit with the texture centre at the world origin. So a stroke along y =
 * 0 paints around row 100 − 15 = 85.
 */
using UnityEngine;
using Xunit;

public class PaintTests : Scene
{
    static readonly Color Red = new Color(1, 0, 0);
    SpriteRenderer nail;
    DrawnFinal drawn;

    public PaintTests()
    {
        nail = Drawn("BigNail", Vector3.zero, 200, 200, Color.white, typeof(DrawnFinal));
        drawn = nail.GetComponent<DrawnFinal>();
        // Resets the shared step so no test inherits one; a tool press must move it to TEXTEDITOR.
        GamePlayManager.currentStep = GamePlayManager.STEP.NOPE;
    }

    /// <summary>Makes a drawing tool and presses it.</summary>
    ConfigDrawnButtonGUI Tool(DrawnFinal.MODE mode, Color color)
    {
        ConfigDrawnButtonGUI tool = Button<ConfigDrawnButtonGUI>("Tool", new Vector3(3, 2, 0));
        tool.drawn = drawn;
        tool.myMode = mode;
        tool.myDrawnColor = color;
        Host.Frame();
        // The press sets step TEXTEDITOR and copies the mode and the colour into drawn.
        Click(new Vector3(3, 2, 0));
        return tool;
    }

    /// <summary>A held stroke from x0 to x1 (world units, in tenths) along y; the brush centre lands 15 pixels left and down.</summary>
    static void Stroke(int x0, int x1, float y = 0)
    {
        Host.Press(400 + x0 * 10, 300 + y * 100);
        Host.Frame();
        for (int x = x0; x <= x1; x++)
        {
            Host.Move(400 + x * 10, 300 + y * 100);
            Host.Frame();
        }
        Host.Release();
        Host.Frame();
    }

    Texture2D Painted { get { return nail.sprite.texture; } }

    [Fact]
    public void ToolPressThenStrokeColoursTheBigNail()
    {
        Tool(DrawnFinal.MODE.CO, Red);
        Assert.Equal(GamePlayManager.STEP.TEXTEDITOR, GamePlayManager.currentStep);
        Assert.Equal(DrawnFinal.MODE.CO, drawn.mode);

        Stroke(-5, 5);

        // x −5 to 5 tenths covers about columns 35 to 135 after the 15-pixel shift, so (100, 85)
        // is red; row 150 is far from the stroke.
        Assert.Equal(Red, Painted.GetPixel(100, 85));
        Assert.Equal(Color.white, Painted.GetPixel(100, 150));
    }

    [Fact]
    public void CoSkipsTransparentPixelsAndBigcoReachesFarther()
    {
        for (int x = 0; x < 100; x++)
            for (int y = 0; y < 200; y++)
                nail.sprite.texture.SetPixel(x, y, new Color(1, 1, 1, 0.1f));
        Tool(DrawnFinal.MODE.CO, Red);
        Stroke(-5, 5);
        // CO keeps the transparent left pixel unchanged, paints the opaque right one, and misses
        // row 145, 60 above the stroke; BIGCO reaches it.
        Assert.Equal(new Color(1, 1, 1, 0.1f), Painted.GetPixel(60, 85));
        Assert.Equal(Red, Painted.GetPixel(120, 85));
        Assert.Equal(Color.white, Painted.GetPixel(120, 145));

        Tool(DrawnFinal.MODE.BIGCO, Red);
        Stroke(-5, 5);
        Assert.Equal(Red, Painted.GetPixel(120, 145));
    }

    [Fact]
    public void TextRevealsTheCoverAndDelLeavesNearTransparentBlack()
    {
        Color green = new Color(0, 1, 0);
        ConfigDrawnButtonGUI tool = Tool(DrawnFinal.MODE.TEXT, Red);
        tool.changeCoverTex = true;
        tool.coverTex = Texture(200, 200, green);
        // A second press applies changeCoverTex and the cover set after the first press.
        Click(new Vector3(3, 2, 0));
        Stroke(-5, 0);
        Assert.Equal(green, Painted.GetPixel(60, 85));
        // TEXT reveals the green cover along the stroke; a far corner stays white.
        Assert.Equal(Color.white, Painted.GetPixel(8, 57));

        Tool(DrawnFinal.MODE.DEL, Red);
        Stroke(0, 5);
        // DEL leaves black at alpha 0.02 where it passes; the green left of its start stays.
        Assert.Equal(new Color(0, 0, 0, 0.02f), Painted.GetPixel(120, 85));
        Assert.Equal(green, Painted.GetPixel(50, 85));
    }

    [Fact]
    public void AddtextStampsMucKeepingWhatIsUnderItsTransparentPixels()
    {
        Color blue = new Color(0, 0, 1);
        drawn.muc = Texture(10, 10, blue);
        for (int y = 0; y < 10; y++)
            drawn.muc.SetPixel(0, y, new Color(0, 0, 0, 0));
        Tool(DrawnFinal.MODE.ADDTEXT, Red);
        Stroke(0, 0);
        Assert.Equal(blue, Painted.GetPixel(100, 100));
        Assert.Equal(Color.white, Painted.GetPixel(95, 100));
        // The 90 blue pixels are the 10 × 10 stamp minus its transparent column, and white at (95,
        // 100) shows the paint under such pixels is kept.
        Assert.Equal(90, Count(Painted, c => c == blue));
        // A stamp at x −1, by the left edge, still lands: column 1 is blue.
        Stroke(-10, -10);
        Assert.Equal(blue, Painted.GetPixel(1, 100));
    }

    [Fact]
    public void YellowboundEdgesTheStrokeInYellow()
    {
        Tool(DrawnFinal.MODE.YELLOWBOUND, Red);
        Stroke(-5, 5);
        Assert.Equal(Red, Painted.GetPixel(100, 85));
        // Row 114, 29 above the stroke centre, is yellow, the colour of the edge.
        Assert.Equal(Color.yellow, Painted.GetPixel(100, 85 + 29));
    }

    [Fact]
    public void SevelPicksANewColourEveryTwentiethOfASecond()
    {
        Tool(DrawnFinal.MODE.SEVEL, Red);
        Color first = drawn.myColor;
        // 0.06 s is past one twentieth of a second, so a new colour has been picked.
        Host.Run(0.06f);
        Assert.NotEqual(first, drawn.myColor);
    }

    [Fact]
    public void AReleaseStartsAFreshStrokeAndOtherStepsPaintNothing()
    {
        Tool(DrawnFinal.MODE.CO, Red);
        Stroke(-6, -5);
        Stroke(5, 6);
        // The release means no line joins the two strokes, so column 85 between them stays white.
        Assert.Equal(Color.white, Painted.GetPixel(85, 85));

        GamePlayManager.currentStep = GamePlayManager.STEP.MINIADD;
        // In step MINIADD a stroke at y 0.5, over row 100 + 50 − 15 = 135, paints nothing.
        Stroke(-5, 5, 0.5f);
        Assert.Equal(Color.white, Painted.GetPixel(100, 135));
    }
}
