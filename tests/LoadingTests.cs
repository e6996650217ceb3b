/*
 * Tests the level change: nextScene pulses, destroys par-tagged and listed objects, and loads its
 * level, with a pressed button first showing MiniLoadingScript's bar and an interstitial. CallLoad
 * shows that bar only while the ad count is under its cap.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : Scene
{
    static MiniLoadingScript MiniLoading()
    {
        MiniLoadingScript loading = Make<MiniLoadingScript>("MiniLoading", Vector3.zero);
        // A 70×10 bar whose Animator the script drives; its sprite width is checked later.
        SpriteRenderer bar = Drawn("Bar", Vector3.zero, 70, 10, Color.white, typeof(Animator));
        loading.LoadingObject = bar.gameObject;
        loading.ani = bar.GetComponent<Animator>();
        return loading;
    }

    [Fact]
    public void AtStartItPulsesClearsParticlesAndLoadsTheLevel()
    {
        GameObject sparkle = Make("Sparkle", Vector3.zero), old = Make("Old", Vector3.zero);
        sparkle.tag = "par";
        nextScene next = Make<nextScene>("Next", Vector3.zero);
        next.nameLever = "Level2";
        next.thing2Destroy = new[] { old };
        Host.Run(0.5f);
        // By 0.5 s the object has grown past 1.05 and no level is loaded; by 1.1 s Level2 is
        // loaded and both objects are destroyed.
        Assert.True(next.transform.localScale.x > 1.05f);
        Assert.Null(Application.loadedLevel);
        Host.Run(0.6f);
        Assert.Equal("Level2", Application.loadedLevel);
        Assert.True(sparkle == null && old == null);
    }

    [Fact]
    public void APressWithUseLoadShowsTheGrowingLoadingAndAnAdBeforeTheLevel()
    {
        AdsApp();
        MiniLoadingScript loading = MiniLoading();
        nextScene next = Drawn("Next", new Vector3(2, 2, 0), 50, 50, Color.white, typeof(BoxCollider2D), typeof(nextScene)).GetComponent<nextScene>();
        next.autoPlay = false;
        next.useLoad = true;
        next.nameLever = "Level3";
        next.thing2Destroy = new GameObject[0];
        Host.Frame();
        MyAdsManager.ShowBanner();

        Click(new Vector3(2, 2, 0));
        // The press raises the button's sorting order to 10.
        Assert.Equal(10, next.GetComponent<SpriteRenderer>().sortingOrder);
        Host.Run(1.1f);
        Assert.True(loading.LoadingObject.activeSelf);
        Assert.False(MyAdsManager.banner.visible);
        Host.Run(3);
        // At 4.1 s the bar is 30 of its 70 pixels wide and no ad has shown; the ad comes by 6.1 s,
        // the level only by 8.1 s.
        Assert.Equal(30, loading.LoadingObject.GetComponent<SpriteRenderer>().sprite.rect.width, 3);
        Assert.Equal(0, MyAdsManager.GetNumAdsShow());
        Host.Run(2);
        Assert.Equal(1, MyAdsManager.GetNumAdsShow());
        Assert.Null(Application.loadedLevel);
        Host.Run(2);
        Assert.Equal("Level3", Application.loadedLevel);
    }

    [Fact]
    public void TheMiniLoadingShowsWhileFewerThanFourAdsWereShown()
    {
        AdsApp();
        MiniLoadingScript loading = MiniLoading();
        Button<CallLoad>("CallLoad", new Vector3(2, 2, 0));
        Host.Frame();
        MyAdsManager.ShowBanner();

        Click(new Vector3(2, 2, 0));
        Assert.True(loading.LoadingObject.activeSelf);
        Assert.False(MyAdsManager.banner.visible);
        // NextScene hides the bar and brings the banner back.
        loading.NextScene();
        Assert.False(loading.LoadingObject.activeSelf);
        Assert.True(MyAdsManager.banner.visible);

        // Six calls count only four ads, and at that cap a press no longer shows the bar.
        for (int i = 0; i < 6; i++) loading.showInterStitial();
        Assert.Equal(4, MyAdsManager.GetNumAdsShow());
        Click(new Vector3(2, 2, 0));
        Assert.False(loading.LoadingObject.activeSelf);
    }
}
