/*
 * Tests for the sticker feature: MiniItemMaker spawning stickers onto a sprite group or a UI
 * canvas, MiniItemEventManager picking and dragging the top sticker under the pointer, and a panel
 * of MiniItemManager buttons that zoom, turn and delete the current sticker. Each test builds its
 * objects on the fresh scene from Scene and runs one frame before acting. Where the step matters,
 * it sets GamePlayManager's static state. It then drives input through Host and checks parents,
 * sorting, positions and active flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StickerTests : Scene
{
    /// <summary>
    /// A 40 x 40 pixel white sprite with a polygon collider on the maker's sorting layer; order
    /// decides which of overlapping stickers sorts on top.
    /// </summary>
    static SpriteRenderer Sticker(Vector3 position, int order)
    {
        SpriteRenderer sr = Drawn("Sticker" + order, position, 40, 40, Color.white, typeof(PolygonCollider2D));
        sr.sortingLayerName = MiniItemMaker.layer;
        sr.sortingOrder = order;
        return sr;
    }

    [Fact]
    public void AStickerGoesOnTopOfItsGroupAndNowAndThenACheerPlays()
    {
        AudioSource cheer = Make<SoundGreat>("Cheer", Vector3.zero, typeof(AudioSource)).audio;
        cheer.GetComponent<SoundGreat>().clipsInput = new[] { new AudioClip() };
        GameObject papa = Make("Group", Vector3.one);
        Sticker(Vector3.one, 1).transform.parent = papa.transform;
        Sticker(Vector3.one, 2).transform.parent = papa.transform;
        MiniItemMaker maker = Make<MiniItemMaker>("Maker", Vector3.zero);
        maker.papaOfItems = papa.transform;
        maker.itemSample = Host.Prefab(new GameObject("Item", typeof(SpriteRenderer)));
        maker.itemSprite = SpriteOf(Texture(30, 30, Color.white));
        Host.Frame();

        maker.SpawnItem();
        SpriteRenderer added = GameObject.Find("Item(Clone)").GetComponent<SpriteRenderer>();
        Assert.Equal(papa.transform, added.transform.parent);
        // The group already holds orders 1 and 2, so the new item is expected one above the
        // highest, at 3.
        Assert.Equal(3, added.sortingOrder);
        Assert.Equal("Items", added.sortingLayerName);
        Assert.Same(maker.itemSprite, added.sprite);
        Assert.True(added.collider2D is PolygonCollider2D && added.collider2D.isTrigger);
        Assert.InRange(added.transform.localPosition.x, -0.1f, 0.1f);

        // The cheer plays only now and then, so spawning up to 60 more items gives it a chance;
        // the loop stops as soon as it plays.
        for (int i = 0; i < 60 && !cheer.isPlaying; i++) maker.SpawnItem();
        Assert.True(cheer.isPlaying);
    }

    [Fact]
    public void AnImageStickerGoesOnItsCanvasAtNativeSize()
    {
        Make<SoundGreat>("Cheer", Vector3.zero, typeof(AudioSource)).clipsInput = new[] { new AudioClip() };
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        GameObject sample = Host.Prefab(new GameObject("Icon", typeof(RectTransform), typeof(Image), typeof(BoxCollider2D)));
        MiniItemMaker maker = Make<MiniItemMaker>("Maker", Vector3.zero);
        maker.papaOfItems = canvas.transform;
        maker.itemSample = sample;
        maker.itemSprite = SpriteOf(Texture(30, 20, Color.white));
        Host.Frame();

        maker.SpawnItem();
        Image image = GameObject.Find("Icon(Clone)").GetComponent<Image>();
        Assert.Equal(canvas.transform, image.transform.parent);
        // The sprite's texture is 30 x 20, so native size means the rect and the box collider both
        // match it.
        Assert.Equal(new Vector2(30, 20), image.rectTransform.sizeDelta);
        Assert.Equal(new Vector2(30, 20), image.GetComponent<BoxCollider2D>().size);
        // The spawn is expected 100 to 200 units from the canvas centre horizontally, on either
        // side.
        Assert.InRange(Mathf.Abs(image.transform.localPosition.x), 100, 200);
    }

    [Fact]
    public void APressInTheStickerStepPicksTheTopStickerAndDragsItUntilRelease()
    {
        GameObject dialog = Make("StickerDialog", Vector3.zero);
        dialog.SetActive(false);
        Make<MiniItemEventManager>("Events", Vector3.zero).DialogConfig = dialog;
        SpriteRenderer low = Sticker(Vector3.zero, 1), top = Sticker(Vector3.zero, 2);
        GamePlayManager.currentStep = GamePlayManager.STEP.TEXTEDITOR;
        Host.Frame();

        // Screen (400, 300) is the world origin where both stickers lie; in the TEXTEDITOR step
        // the press must not open the dialog.
        Host.Press(400, 300);
        Host.Frame();
        Host.Release();
        Host.Frame();
        Assert.False(dialog.activeSelf);

        GamePlayManager.currentStep = GamePlayManager.STEP.MINIADD;
        Host.Press(400, 300);
        Host.Frame();
        Assert.True(dialog.activeSelf);
        Assert.Same(top.gameObject, MiniItemManager.currentGameobject);
        // Screen (500, 400) is world (1, 1); the dragged sticker follows it with z at 0.
        Host.Move(500, 400);
        Host.Frame();
        Assert.Equal(new Vector3(1, 1, 0), top.transform.position);
        Host.Release();
        Host.Frame();
        // After release, moving to world (2, 0) must leave the sticker where it was dropped.
        Host.Move(600, 300);
        Host.Frame();
        Assert.Equal(new Vector3(1, 1, 0), top.transform.position);
        Assert.Equal(Vector3.zero, low.transform.position);
    }

    [Fact]
    public void TheStickerPanelZoomsWithinLimitsTurnsDeletesAndHidesOutsideItsStep()
    {
        GamePlayManager.currentStep = GamePlayManager.STEP.MINIADD;
        GamePlayManager.isAll = false;
        GameObject panel = Make("StickerPanel", Vector3.zero);
        MiniItemManager.Action[] actions = { MiniItemManager.Action.zoomBig, MiniItemManager.Action.zoomSmall, MiniItemManager.Action.rotaionR, MiniItemManager.Action.rotationL, MiniItemManager.Action.del };
        for (int i = 0; i < actions.Length; i++)
        {
            // Buttons sit at x from -2 to 2 on y = -2, one unit wide, so clicking world (i - 2,
            // -2) hits button i.
            MiniItemManager button = Button<MiniItemManager>("Button" + i, new Vector3(i - 2, -2, 0));
            button.myAction = actions[i];
            button.transform.parent = panel.transform;
        }
        GameObject sticker = Sticker(new Vector3(0, 2, 0), 1).gameObject;
        MiniItemManager.currentGameobject = sticker;
        Host.Frame();

        // Twelve zoom-ins are expected to stop near 1.5, and twenty zoom-outs near 0.45, so both
        // directions are clamped.
        for (int i = 0; i < 12; i++) Click(new Vector3(-2, -2, 0));
        float biggest = sticker.transform.localScale.x;
        Assert.InRange(biggest, 1.49f, 1.61f);
        for (int i = 0; i < 20; i++) Click(new Vector3(-1, -2, 0));
        Assert.InRange(sticker.transform.localScale.x, 0.39f, 0.51f);

        Click(new Vector3(0, -2, 0));
        // One right turn gives 10 degrees; two left turns then end at 350, which is -10 wrapped
        // into 0 to 360.
        Assert.Equal(10, sticker.transform.eulerAngles.z, 3);
        Click(new Vector3(1, -2, 0));
        Click(new Vector3(1, -2, 0));
        Assert.Equal(350, sticker.transform.eulerAngles.z, 3);

        Click(new Vector3(2, -2, 0));
        // Unity's overloaded == reports a destroyed object as null.
        Assert.True(sticker == null);
        Assert.False(panel.activeSelf);

        panel.SetActive(true);
        // With isAll set, the panel is expected to hide itself within one frame even after being
        // re-enabled.
        GamePlayManager.isAll = true;
        Host.Frame();
        Assert.False(panel.activeSelf);
    }
}
