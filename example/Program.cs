// The host's part: builds the play scene in code as the scene would hold it, runs the engine
// stand-in's frames and plays it with the mouse. Run from the repository's root.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Creates the named object at (x, y, 0) and adds each given component type in order, so later
    /// lines can fetch them with GetComponent.
    /// </summary>
    static GameObject Make(string name, float x, float y, params Type[] components)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>
    /// A square texture of one colour: Enumerable.Repeat fills all size × size pixels, 40 000 of
    /// them for size 200.
    /// </summary>
    static Texture2D Texture(int size, Color color)
    {
        Texture2D t = new Texture2D(size, size);
        t.SetPixels(Enumerable.Repeat(color, size * size).ToArray());
        return t;
    }

    /// <summary>
    /// The sprite spans the whole texture with a centred pivot; at 100 pixels a world unit, a
    /// 200-pixel sprite is two units wide.
    /// </summary>
    static SpriteRenderer Drawn(string name, float x, float y, int size, Color color, Transform parent)
    {
        SpriteRenderer sr = Make(name, x, y, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        sr.sprite = Sprite.Create(Texture(size, color), new Rect(0, 0, size, size), new Vector2(0.5f, 0.5f));
        sr.transform.parent = parent;
        return sr;
    }

    /// <summary>
    /// One nail under view: a 200-pixel white sprite carrying Feet, two 8-pixel white children for
    /// myMiniEdit and myMiniStatic, and an empty child whose child count is read below as the
    /// number of stickers.
    /// </summary>
    static Feet Nail(string name, float x, float y, GameObject view)
    {
        SpriteRenderer sr = Drawn(name, x, y, 200, Color.white, view.transform);
        Feet feet = sr.gameObject.AddComponent<Feet>();
        feet.myMiniEdit = Drawn("MiniEdit", x, y, 8, Color.white, sr.transform);
        feet.myMiniStatic = Drawn("MiniStatic", x, y, 8, Color.white, sr.transform);
        feet.minithingOnThis = Make("MiniThings", x, y).transform;
        feet.minithingOnThis.parent = sr.transform;
        return feet;
    }

    static GameObject Button<T>(string name, float x, float y) where T : Component
    {
        GameObject g = Make(name, x, y, typeof(T), typeof(BoxCollider2D));
        // The button has no sprite, so a zero size would give its box no area and only a click on
        // its exact centre would hit it; 1 × 1 makes it a unit square around its position.
        g.GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
        return g;
    }

    /// <summary>Presses the mouse at a world point, holds it through the path, and releases it.</summary>
    static void Mouse(params Vector2[] path)
    {
        // Maps a world point to screen pixels for the camera at the origin on an 800 × 600 screen
        // at 100 pixels a unit, so (2.5, 0) becomes (650, 300).
        Host.Press(400 + path[0].x * 100, 300 + path[0].y * 100);
        // The press frame sends OnMouseDown, each path point then takes a drag frame (the first
        // point gets both), and the release frame sends OnMouseUp.
        Host.Frame();
        foreach (Vector2 p in path)
        {
            Host.Move(400 + p.x * 100, 300 + p.y * 100);
            Host.Frame();
        }
        Host.Release();
        Host.Frame();
    }

    static void Main()
    {
        string server = Path.GetFullPath(Path.Combine("stubs", "server"));
        GameObject app = Make("LoadAdsApp", 0, 0);
        // Kept inactive while the components are added and their urls are set, so none wakes
        // before every field is in place; the fetches begin with Start in the first frame.
        app.SetActive(false);
        app.AddComponent<MyAdsManager>();
        app.AddComponent<TestConnect>().url = new Uri(Path.Combine(server, "policy.xml")).AbsoluteUri;
        LoadRemotePolicy policy = app.AddComponent<LoadRemotePolicy>();
        policy.url = new Uri(Path.Combine(server, "policy.xml")).AbsoluteUri;
        app.AddComponent<LoadXmlImage>().url = new Uri(Path.Combine(server, "promo.xml")).AbsoluteUri;
        app.SetActive(true);
        Make("CameraP", 0, 0, typeof(Camera), typeof(FullScreen)).transform.position = new Vector3(0, 0, -10);
        Make("Cheer", 0, 0, typeof(AudioSource), typeof(SoundGreat)).GetComponent<SoundGreat>().clipsInput = new[] { new AudioClip() };

        GameObject all = Make("AllNails", 0, 0), per = Make("OneNail", 0, 0);
        // Each nail is two units wide and spans x ± 1, giving −3.5 to −1.5, −1 to 1 and 1.5 to
        // 3.5; the gaps keep a tap on one nail from also hitting another.
        Feet[] nails = { Nail("Nail1", -2.5f, 0, all), Nail("Nail2", 0, 0, all), Nail("Nail3", 2.5f, 0, all) };
        // Only the three small nails get colliders, so they are the tap targets; the big nail has
        // none.
        foreach (Feet nail in nails)
            nail.gameObject.AddComponent<BoxCollider2D>();
        Feet big = Nail("BigNail", 0, 0, per);
        DrawnFinal drawn = big.gameObject.AddComponent<DrawnFinal>();
        Button<Back2All>("Back", 3, 2).transform.parent = per.transform;
        ConfigDrawnButtonGUI tool = Button<ConfigDrawnButtonGUI>("RedPen", -3, 2).GetComponent<ConfigDrawnButtonGUI>();
        tool.transform.parent = per.transform;
        tool.drawn = drawn;
        tool.myDrawnColor = new Color(0.9f, 0.1f, 0.3f);
        MiniItemMaker maker = Make("StarButton", 0, 0, typeof(MiniItemMaker)).GetComponent<MiniItemMaker>();
        maker.useFeetSpciel = true;
        // Host.Prefab takes the star out of the scene, so it serves only as the source for copies
        // and gets no frame messages itself.
        maker.itemSample = Host.Prefab(new GameObject("Star", typeof(SpriteRenderer)));
        maker.itemSprite = Sprite.Create(Texture(20, Color.yellow), new Rect(0, 0, 20, 20), new Vector2(0.5f, 0.5f));
        Make("Stickers", 0, 0, typeof(MiniItemEventManager)).GetComponent<MiniItemEventManager>().DialogConfig = Make("StickerDialog", 0, 0);

        GameObject manager = Make("GamePlay", 0, 0);
        // Deferred the same way as the app, so every input array is set before GamePlayManager
        // wakes.
        manager.SetActive(false);
        GamePlayManager gameplay = manager.AddComponent<GamePlayManager>();
        gameplay.feets_input = nails;
        gameplay.BigFootInput = big;
        gameplay.origilMongChanInput = Texture(200, new Color(1, 0.8f, 0.8f));
        gameplay.allThingsInput = new[] { all };
        gameplay.perThingsInput = new[] { per };
        gameplay.thing2HideWhenStartAllInput = gameplay.thing2HideWhenStartPerInput = new GameObject[0];
        manager.SetActive(true);
        // At 0.02 s a frame, 0.2 s is ten frames; the 1e-4 slack in Host.Run keeps float drift
        // from adding an eleventh.
        Host.Run(0.2f);
        Console.WriteLine("start: all nails shown " + GamePlayManager.isAll + ", step " + GamePlayManager.currentStep);

        // Screen point (650, 300), which lies on Nail3 only.
        Mouse(new Vector2(2.5f, 0));
        Console.WriteLine("tap Nail3: all nails shown " + GamePlayManager.isAll + ", editing " + GamePlayManager.currentFeet.name);

        // The centre of the pen button.
        Mouse(new Vector2(-3, 2));
        Color[] before = big.mySr.sprite.texture.GetPixels();
        // Draws a stroke across the middle of the big nail, from (−0.6, −0.2) to (0.6, 0.2), with
        // one drag frame per point; the pixels are then compared index by index with the copy
        // taken before.
        Mouse(new Vector2(-0.6f, -0.2f), new Vector2(-0.3f, -0.1f), new Vector2(0, 0), new Vector2(0.3f, 0.1f), new Vector2(0.6f, 0.2f));
        Color[] after = big.mySr.sprite.texture.GetPixels();
        Console.WriteLine("press the pen: step " + GamePlayManager.currentStep + ", mode " + drawn.mode + "; the stroke changed "
            + before.Where((c, i) => c != after[i]).Count() + " pixels of the big nail");

        maker.SpawnItem();
        Console.WriteLine("add a star: stickers on the big nail " + big.minithingOnThis.childCount);

        // The centre of the Back button.
        Mouse(new Vector2(3, 2));
        Host.Frame();
        Console.WriteLine("back to all nails: all nails shown " + GamePlayManager.isAll + ", stickers under Nail3 "
            + nails[2].minithingOnThis.childCount + ", pen-coloured pixels on Nail3 " + nails[2].mySr.sprite.texture.GetPixels().Count(c => c == tool.myDrawnColor));

        GameObject promo = Make("Promo", 0, 0, typeof(SpriteRenderer));
        // Kept inactive until isFirst and myXmlImage are set, as with the app and the manager.
        promo.SetActive(false);
        XmlImage image = promo.AddComponent<XmlImage>();
        image.isFirst = true;
        image.myXmlImage = promo.GetComponent<SpriteRenderer>();
        promo.SetActive(true);
        Console.WriteLine("promotion shows " + promo.activeSelf + " (" + image.myXmlImage.sprite.rect.width + " px wide); policy: load "
            + policy.loadTime + " s, ad at " + policy.showTime + " s, case " + policy.caseToUse);
    }
}
