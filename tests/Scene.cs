using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with a camera ("CameraP", with FullScreen) at the origin:
/// 800 x 600 screen pixels, 100 a world unit, so the world point (x, y) is the screen point (400 + 100x, 300 + 100y).
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        NewScene();
    }

    protected static void NewScene()
    {
        Host.Clear();
        Make("CameraP", new Vector3(0, 0, -10), typeof(Camera), typeof(FullScreen));
    }

    protected static GameObject Make(string name, Vector3 position, params Type[] components)
    {
        GameObject g = new GameObject(name);
        g.transform.position = position;
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    protected static T Make<T>(string name, Vector3 position, params Type[] more) where T : Component
    {
        return Make(name, position, more).AddComponent<T>();
    }

    /// <summary>A T on an object with a box collider one unit wide, so a click reaches it.</summary>
    protected static T Button<T>(string name, Vector3 position) where T : Component
    {
        T c = Make<T>(name, position, typeof(BoxCollider2D));
        c.GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
        return c;
    }

    protected static Texture2D Texture(int width, int height, Color color)
    {
        Texture2D t = new Texture2D(width, height);
        for (int i = 0; i < width; i++)
            for (int j = 0; j < height; j++)
                t.SetPixel(i, j, color);
        return t;
    }

    protected static Sprite SpriteOf(Texture2D t)
    {
        return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>A sprite-drawn object of that size in pixels.</summary>
    protected static SpriteRenderer Drawn(string name, Vector3 position, int width, int height, Color color, params Type[] components)
    {
        SpriteRenderer sr = Make(name, position, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        sr.sprite = SpriteOf(Texture(width, height, color));
        foreach (Type t in components) sr.gameObject.AddComponent(t);
        return sr;
    }

    /// <summary>Presses the mouse at a world point, runs a frame, releases it and runs another.</summary>
    protected static void Click(Vector3 world)
    {
        Host.Press(400 + world.x * 100, 300 + world.y * 100);
        Host.Frame();
        Host.Release();
        Host.Frame();
    }

    /// <summary>The file URL of one of the promotion server's files in stubs/server.</summary>
    protected static string Server(string file)
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "server"))) dir = Path.GetDirectoryName(dir);
        return new Uri(Path.Combine(dir, "stubs", "server", file)).AbsoluteUri;
    }

    /// <summary>"LoadAdsApp" as the scene holds it, its settings pointed at the server's files.</summary>
    protected static void AdsApp(string policy = "policy.xml", string promo = "promo.xml")
    {
        GameObject app = Make("LoadAdsApp", Vector3.zero);
        app.SetActive(false);
        app.AddComponent<MyAdsManager>();
        app.AddComponent<TestConnect>().url = Server("policy.xml");
        app.AddComponent<LoadRemotePolicy>().url = Server(policy);
        app.AddComponent<LoadXmlImage>().url = Server(promo);
        app.SetActive(true);
        Host.Run(0.1f);
    }

    protected static int Count(Texture2D t, Func<Color, bool> test)
    {
        return t.GetPixels().Count(test);
    }
}
