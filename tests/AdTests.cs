/*
 * Exercises the ad flow around LoaingBanner: each test builds a loading screen whose policy sets a
 * case and a load time, switches it on, then advances time. It then checks when the ad count
 * rises, when the bar, the done marker and the banner show, and where the camera viewport sits.
 * Other tests cover the banner on/off buttons and the XmlImage promotion: its image, its link and
 * when it hides. Tests that need a second setup call NewScene and build again.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AdTests : Scene
{
    /// <summary>
    /// Set by Loading and read by the assertions; after NewScene a second Loading call sets them
    /// again.
    /// </summary>
    GameObject done, bar, screen;
    Animator progress;

    /// <summary>The loading screen over the scene, with "LoadAdsApp" reading that policy; it starts once activated.</summary>
    LoaingBanner Loading(string policy)
    {
        AdsApp(policy);
        // The tests check this Animator for being enabled and for its speed, which is 0.4 with a
        // load time of 5.
        progress = Make("barprogress2", Vector3.zero).AddComponent<Animator>();
        bar = Make("bar", Vector3.zero);
        done = Make("LoadingDone", Vector3.zero);
        screen = Make("Loading", Vector3.zero);
        // Kept inactive so loadingDone is assigned before the banner starts; each test switches it
        // on itself.
        screen.SetActive(false);
        LoaingBanner loading = screen.AddComponent<LoaingBanner>();
        loading.loadingDone = done;
        return loading;
    }

    static string Policy(int caseToUse, int loadTime = 5)
    {
        // Writes a policy holding only the two values into a fresh temporary file and returns its
        // path, so any case can be tested without a shared file.
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<policy><loadTime>" + loadTime + "</loadTime><caseToUse>" + caseToUse + "</caseToUse></policy>");
        return file;
    }

    [Fact]
    public void CaseOneShowsTheAdThenTheBarForTheLoadTimeThenTheBanner()
    {
        Loading("policy.xml");
        Camera camera = Camera.main;
        screen.SetActive(true);
        // One frame is enough for case one to count its ad; the banner is still hidden and the
        // viewport is not shifted.
        Host.Frame();
        Assert.Equal(1, MyAdsManager.GetNumAdsShow());
        Assert.False(MyAdsManager.banner.visible);
        Assert.Equal(0, camera.rect.y);
        Assert.False(bar.activeSelf);
        // The bar runs from 0.5 s at speed 0.5 until 4 s (0.5 + 3.5), when LoadingDone appears.
        Host.Run(0.5f);
        Assert.True(bar.activeSelf && progress.enabled);
        Assert.Equal(0.5f, progress.speed);
        Host.Run(3.5f);
        Assert.True(done.activeSelf);
        // 0.8 s later the done marker is gone, the banner shows, and the viewport starts 50/600
        // up, compared to four decimals.
        Host.Run(0.8f);
        Assert.False(done.activeSelf);
        Assert.True(MyAdsManager.banner.visible);
        Assert.Equal(50f / 600, camera.rect.y, 4);
    }

    [Fact]
    public void WithoutAReadyAdOrPastTheCapCaseOneStartsTheBarAtOnce()
    {
        Loading("policy.xml");
        // An interstitial built here counts as not ready, so activation starts the bar at once and
        // counts no ad.
        MyAdsManager.interstitial = new GoogleMobileAds.Api.InterstitialAd("none");
        screen.SetActive(true);
        Assert.True(bar.activeSelf);
        Assert.Equal(0, MyAdsManager.GetNumAdsShow());

        NewScene();
        Loading("policy.xml");
        // Four shows reach the cap: activation adds none and starts the bar at once.
        for (int i = 0; i < 4; i++) MyAdsManager.ShowInterStitial();
        screen.SetActive(true);
        Assert.True(bar.activeSelf);
        Assert.Equal(4, MyAdsManager.GetNumAdsShow());
    }

    [Fact]
    public void AnUnreadablePolicyKeepsCaseTwoWhichShowsTheAdAtTheShowTime()
    {
        LoaingBanner loading = Loading("missing.xml");
        // missing.xml cannot be read, so the load time stays 5 and the case stays two.
        Assert.Equal(5, GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime);
        screen.SetActive(true);
        Assert.Equal(0.4f, progress.speed);
        // Case two waits to show the ad: none by 1.5 s, one by 2.1 s, and by 2.4 s the banner
        // shows.
        Host.Run(1.5f);
        Assert.Equal(0, MyAdsManager.GetNumAdsShow());
        Host.Run(0.6f);
        Assert.Equal(1, MyAdsManager.GetNumAdsShow());
        Host.Run(0.3f);
        Assert.False(done.activeSelf);
        Assert.True(MyAdsManager.banner.visible);

        NewScene();
        // With a load time of 0 the ad is counted during activation, before any frame runs.
        Loading(Policy(2, 0));
        screen.SetActive(true);
        Assert.Equal(1, MyAdsManager.GetNumAdsShow());
        Host.Run(0.3f);
        Assert.False(done.activeSelf);
        Assert.True(MyAdsManager.banner.visible);
    }

    [Fact]
    public void CaseThreeShowsTheAdAndLeavesAtOnceAndLaterEnablesOnlyHide()
    {
        LoaingBanner loading = Loading(Policy(3));
        screen.SetActive(true);
        Assert.Equal(1, MyAdsManager.GetNumAdsShow());
        Assert.False(bar.activeSelf || done.activeSelf);
        Assert.True(MyAdsManager.banner.visible);

        // The off/on toggle runs the enable step again; with isSpecialCase set it hides the
        // leftover done marker and shows no second ad.
        loading.isSpecialCase = true;
        done.SetActive(true);
        screen.SetActive(false);
        screen.SetActive(true);
        Assert.False(done.activeSelf);
        Assert.Equal(1, MyAdsManager.GetNumAdsShow());
    }

    [Fact]
    public void TheBannerButtonsTurnTheBannerOnAndOff()
    {
        AdsApp();
        // Only On is configured; Off keeps its defaults, which must turn the banner off.
        BannerControlClick on = Button<BannerControlClick>("On", new Vector3(-2, 0, 0));
        on.turnOn = true;
        on.turnOff = false;
        Button<BannerControlClick>("Off", new Vector3(2, 0, 0));
        Host.Frame();
        Click(new Vector3(-2, 0, 0));
        Assert.True(MyAdsManager.banner.visible);
        Click(new Vector3(2, 0, 0));
        Assert.False(MyAdsManager.banner.visible);
    }

    static XmlImage Promo(bool isFirst)
    {
        GameObject g = Make("Promo", Vector3.zero, typeof(SpriteRenderer));
        // Added while inactive so isFirst and myXmlImage are set before the component starts.
        g.SetActive(false);
        XmlImage promo = g.AddComponent<XmlImage>();
        promo.isFirst = isFirst;
        promo.myXmlImage = g.GetComponent<SpriteRenderer>();
        g.SetActive(true);
        return promo;
    }

    [Fact]
    public void ThePromotionShowsTheLoadedImageAndItsLinkOpensTheStore()
    {
        AdsApp();
        XmlImage promo = Promo(false);
        Assert.True(promo.gameObject.activeSelf);
        Assert.Equal(4, promo.myXmlImage.sprite.rect.width);
        promo.gameObject.SendMessage("gotoLink");
        Host.Frame();
        // After a frame the store link is open and the promotion is destroyed; == null uses
        // Unity's check for destroyed objects.
        Assert.Equal("market://details?id=com.example.spa", Application.openedURL);
        Assert.True(promo == null);
    }

    [Fact]
    public void ThePromotionHidesWhenOfflineOrWhenNothingLoaded()
    {
        // The promotion hides on activation when its file cannot be read, and in the second setup
        // when the network reports unreachable.
        AdsApp(promo: "missing.xml");
        Assert.False(Promo(true).gameObject.activeSelf);

        NewScene();
        AdsApp();
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.False(Promo(true).gameObject.activeSelf);
    }
}
