/*
 * Tests nail editing: GamePlayManager gives every nail the base texture, and a tap copies that
 * nail's pixels and stickers to the big nail in the single view. Back2All copies them back, and
 * Apply2AllButton copies the big nail to every nail after Yes in DialogManager. The constructor
 * builds three nails in the all view, plus the big nail and the Back button in the single view.
 * The manager starts only once all its inputs are set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NailTests : Scene
{
    static readonly Color Pink = new Color(1, 0.5f, 0.5f), Blue = new Color(0, 0, 1);
    Feet[] nails;
    Feet big;
    GameObject allView, perView;

    public NailTests()
    {
        allView = Make("AllView", Vector3.zero);
        perView = Make("PerView", Vector3.zero);
        // The nails sit at x −2, 0 and 2, which the clicks target.
        nails = new[] { Nail("Nail0", -2, allView), Nail("Nail1", 0, allView), Nail("Nail2", 2, allView) };
        big = Nail("BigNail", 0, perView);
        Button<Back2All>("Back", new Vector3(3, 2, 0)).transform.parent = perView.transform;

        GameObject g = Make("GamePlay", Vector3.zero);
        g.SetActive(false);
        GamePlayManager manager = g.AddComponent<GamePlayManager>();
        manager.feets_input = nails;
        manager.BigFootInput = big;
        manager.origilMongChanInput = Texture(20, 20, Pink);
        manager.allThingsInput = new[] { allView };
        manager.perThingsInput = new[] { perView };
        manager.thing2HideWhenStartAllInput = manager.thing2HideWhenStartPerInput = new GameObject[0];
        // Activated last so the manager starts with every input in place.
        g.SetActive(true);
    }

    static Feet Nail(string name, float x, GameObject view)
    {
        SpriteRenderer sr = Drawn(name, new Vector3(x, 0, 0), 20, 20, Color.white, typeof(BoxCollider2D));
        sr.transform.parent = view.transform;
        SpriteRenderer mini = Drawn("MiniEdit", new Vector3(x, 0, 0), 4, 4, Color.white);
        SpriteRenderer still = Drawn("MiniStatic", new Vector3(x, 0, 0), 4, 4, Color.white);
        GameObject things = Make("MiniThings", new Vector3(x, 0, 0));
        // Each nail holds two 4×4 minis and a MiniThings parent for its stickers.
        mini.transform.parent = still.transform.parent = things.transform.parent = sr.transform;
        Feet feet = sr.gameObject.AddComponent<Feet>();
        feet.myMiniEdit = mini;
        feet.myMiniStatic = still;
        feet.minithingOnThis = things.transform;
        return feet;
    }

    /// <summary>
    /// Reads the texture of the renderer Feet keeps in mySr; tests edit pixels through it.
    /// </summary>
    static Texture2D Tex(Feet f) { return f.mySr.sprite.texture; }

    static DialogManager Dialog()
    {
        GameObject g = Make("Dialog", Vector3.zero);
        // Inactive while the panel, labels and buttons are wired, so the DialogManager starts with
        // them.
        g.SetActive(false);
        DialogManager d = g.AddComponent<DialogManager>();
        d.panel = Make("Panel", Vector3.zero);
        d.title = Make<Text>("Title", Vector3.zero);
        d.message = Make<Text>("Message", Vector3.zero);
        d.yesLabel = Make<Text>("Yes", Vector3.zero);
        d.cancelLabel = Make<Text>("Cancel", Vector3.zero);
        d.noLabel = Make<Text>("No", Vector3.zero);
        d.cancelButton = d.cancelLabel.gameObject;
        d.noButton = d.noLabel.gameObject;
        g.SetActive(true);
        return d;
    }

    [Fact]
    public void ATappedNailIsEditedAloneAndCopiedBack()
    {
        Host.Frame();
        // After a frame every nail shows the base pink.
        Assert.All(nails, n => Assert.Equal(Pink, Tex(n).GetPixel(3, 3)));
        Tex(nails[2]).SetPixel(5, 5, Blue);
        Drawn("Sticker", new Vector3(2, 0, 0), 4, 4, Color.white, typeof(PolygonCollider2D)).transform.parent = nails[2].minithingOnThis;
        // The sticker's collider is turned off so the test can see the copy switch it on and the
        // copy back switch it off.
        nails[2].minithingOnThis.Cast<Transform>().First().collider2D.enabled = false;

        // Tapping nail 2 enters the single view and copies its blue pixel and its one sticker to
        // the big nail, with the sticker's collider on.
        Click(new Vector3(2, 0, 0));
        Assert.False(GamePlayManager.isAll);
        Assert.False(allView.activeSelf);
        Assert.Equal(Blue, Tex(big).GetPixel(5, 5));
        Assert.Equal(1, big.minithingOnThis.childCount);
        Assert.True(big.minithingOnThis.Cast<Transform>().First().collider2D.enabled);

        Tex(big).SetPixel(6, 6, Blue);
        // Back carries the big nail's new pixel to nail 2, which still has one sticker with its
        // collider off, so the copy replaces rather than adds.
        Click(new Vector3(3, 2, 0));
        Assert.True(GamePlayManager.isAll);
        Assert.Equal(Blue, Tex(nails[2]).GetPixel(6, 6));
        Assert.Equal(1, nails[2].minithingOnThis.childCount);
        Assert.False(nails[2].minithingOnThis.Cast<Transform>().First().collider2D.enabled);
    }

    [Fact]
    public void ANailTakesNoTapWhileItsCheckerShows()
    {
        GameObject checker = Make("Checker", Vector3.zero);
        nails[0].checker = checker;
        Host.Frame();
        // While the checker is active the nail's collider is off; a frame after the checker hides,
        // it is on again.
        Assert.False(nails[0].collider2D.enabled);
        checker.SetActive(false);
        Host.Frame();
        Assert.True(nails[0].collider2D.enabled);
    }

    [Fact]
    public void ApplyToAllCopiesTheBigNailToEveryNailOnceConfirmed()
    {
        DialogManager dialog = Dialog();
        Button<Apply2AllButton>("Apply", new Vector3(-3, 2, 0)).BIGFeet = big;
        Host.Frame();
        // Tapping the middle nail enters the single view before the big nail is changed.
        Click(new Vector3(0, 0, 0));
        Tex(big).SetPixel(1, 1, Blue);

        Click(new Vector3(-3, 2, 0));
        Assert.True(dialog.panel.activeSelf);
        Assert.Equal("Apply to All", dialog.title.text);
        Assert.True(dialog.noButton.activeSelf);
        // No closes the dialog and copies nothing: nail 0 stays pink.
        dialog.OnNo();
        Assert.False(dialog.panel.activeSelf);
        Assert.Equal(Pink, Tex(nails[0]).GetPixel(1, 1));

        Click(new Vector3(-3, 2, 0));
        // Yes returns to the all view with the big nail's pixel on every nail.
        dialog.OnYes();
        Assert.True(GamePlayManager.isAll);
        Assert.All(nails, n => Assert.Equal(Blue, Tex(n).GetPixel(1, 1)));
    }

    [Fact]
    public void TheHelpDialogShowsAtStartWithItsLabels()
    {
        DialogManager dialog = Dialog();
        Make<DialogShow>("Help", Vector3.zero);
        Host.Frame();
        Assert.True(dialog.panel.activeSelf);
        Assert.Equal("Help", dialog.title.text);
        // The help dialog shows Cancel but not No, the opposite of the apply dialog.
        Assert.Equal("YES CANCEL NO", dialog.yesLabel.text + " " + dialog.cancelLabel.text + " " + dialog.noLabel.text);
        Assert.True(dialog.cancelButton.activeSelf);
        Assert.False(dialog.noButton.activeSelf);
    }
}
