/*
 * Tests the cleaning step: a ClearDust area is rubbed with four mouse moves, and its texture must
 * clear or fill. Once the step ends, the next object must appear at newPos after a delay and the
 * checker must go. The constructor builds the shared checker, the hidden next object on its board,
 * and the area each dust is parented to. One test covers the soap-making tool instead.
 */
using UnityEngine;
using Xunit;

public class CleanTests : Scene
{
    GameObject checker, shown, area;
    checkClearnDoneNNext check;

    public CleanTests()
    {
        checker = Make("Checker", new Vector3(0, -2, 0));
        check = checker.AddComponent<checkClearnDoneNNext>();
        GameObject board = Make("Board", Vector3.zero, typeof(BoxCollider2D));
        board.GetComponent<BoxCollider2D>().size = new Vector2(10, 10);
        SpriteRenderer next = Drawn("Next", new Vector3(-3, 0, 0), 20, 20, Color.white, typeof(BoxCollider2D), typeof(SimpleDrag));
        next.transform.parent = board.transform;
        shown = next.gameObject;
        // Hidden until the checker brings it in; check.myO points at it.
        shown.SetActive(false);
        check.myO = shown;
        check.newPos = Make("NewPos", Vector3.zero).transform;
        area = Make("Area", Vector3.zero, typeof(BoxCollider2D));
    }

    ClearDust Dust(Vector3 position)
    {
        // A 20×20 brownish ClearDust sprite under the shared area, linked to the checker.
        ClearDust dust = Drawn("Dust", position, 20, 20, new Color(0.5f, 0.3f, 0), typeof(ClearDust)).GetComponent<ClearDust>();
        dust.transform.parent = area.transform;
        dust.checker = checker;
        dust.canClear = true;
        return dust;
    }

    static void Rub(Vector3 at)
    {
        for (int i = 0; i < 4; i++)
        {
            // Turns a world point into screen pixels at 100 per unit around (400, 300), moving 3
            // pixels right each frame, so four frames rub a short line.
            Host.Move(400 + at.x * 100 + i * 3, 300 + at.y * 100);
            Host.Frame();
        }
    }

    [Fact]
    public void RubbingClearsTheAreaThenBringsTheNextThingAndSlidesTheCheckerAway()
    {
        ClearDust dust = Dust(Vector3.zero);
        dust.DelCheckerWhenEnd = true;
        dust.winEffect = Host.Prefab(new GameObject("Win"));
        Host.Frame();

        Rub(Vector3.zero);
        Assert.True(dust.checkDone());
        // No pixel is left above alpha 0.02; the win effect was spawned and the area's collider is
        // off.
        Assert.True(Count(dust.GetComponent<SpriteRenderer>().sprite.texture, c => c.a > 0.02f) == 0);
        Assert.NotNull(GameObject.Find("Win(Clone)"));
        Assert.False(area.collider2D.enabled);

        // After 2.5 s the next object sits at newPos (the origin) and is not in a drag action;
        // with DelCheckerWhenEnd the checker and the dust are both gone.
        Host.Run(2.5f);
        Assert.True(shown.activeSelf);
        Assert.Equal(Vector3.zero, shown.transform.position);
        Assert.False(shown.GetComponent<SimpleDrag>().checkThingInAction());
        Assert.False(checker.activeSelf);
        Assert.False(dust.gameObject.activeSelf);
    }

    [Fact]
    public void WithAnAddInTheStepEndsOnlyWhenEveryAreaIsDone()
    {
        checker.AddComponent<ClearnDustAddIn>().numOfDust = 2;
        check.numOfDust = 2;
        ClearDust first = Dust(new Vector3(-2, 0, 0)), second = Dust(new Vector3(2, 0, 0));
        Host.Frame();

        Rub(new Vector3(-2, 0, 0));
        Host.Run(1.5f);
        // With two areas needed, clearing one does not end the step: even after 1.5 s the first
        // reports not done and the next object stays hidden.
        Assert.False(first.checkDone());
        Assert.False(shown.activeSelf);

        Rub(new Vector3(2, 0, 0));
        Assert.True(second.checkDone());
        Assert.True(shown.activeSelf);
    }

    [Fact]
    public void FillingRevealsTheCoverUntilItIsWhole()
    {
        ClearDust dust = Dust(Vector3.zero);
        dust.canClear = false;
        dust.canFill = true;
        dust.coverTex = Texture(20, 20, new Color(0, 0, 1));
        Host.Frame();

        Rub(Vector3.zero);
        Assert.True(dust.checkDone());
        // 400 is every one of the 20 × 20 pixels, so the blue cover was copied over the whole
        // sprite.
        Assert.Equal(400, Count(dust.GetComponent<SpriteRenderer>().sprite.texture, c => c == new Color(0, 0, 1)));
    }

    [Fact]
    public void AToolMovingOverDustLeavesSoapUnderItButNotWhileStill()
    {
        GameObject dust = Make("Dust", new Vector3(1, 0, 0), typeof(BoxCollider2D));
        dust.tag = "Dust";
        dust.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        makeWhenTouchTag tool = Make<makeWhenTouchTag>("Sponge", new Vector3(1, 0, 0), typeof(BoxCollider2D), typeof(AudioSource));
        tool.collider2D.isTrigger = true;
        tool.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        tool.checker = checker;
        tool.xaphongPrefab = Host.Prefab(new GameObject("Soap"));

        // Resting on the dust for 0.1 s leaves exactly one soap child and plays the sound.
        Host.Run(0.1f);
        Assert.Equal(1, dust.transform.childCount);
        Assert.True(tool.audio.isPlaying);

        // Moving within the 2×2 dust adds one more soap.
        tool.transform.position = new Vector3(1.5f, 0, 0);
        Host.Frame();
        Assert.Equal(2, dust.transform.childCount);

        // With the checker inactive, a move adds none.
        checker.SetActive(false);
        tool.transform.position = new Vector3(0.5f, 0, 0);
        Host.Frame();
        Assert.Equal(2, dust.transform.childCount);
    }
}
