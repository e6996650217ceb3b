/*
 * Tests the menu buttons: MainGUI sets the current step, marks itself and slides its panel's
 * parent in while hiding the other children. As an end button it hides the banner and opens the
 * end menus. UpdateLevel stores the highest finished level in PlayerPrefs and LoadLevelChoose
 * greys and locks levels above it. GUIactive shows or hides a panel.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void AMenuPressSetsTheStepAndSlidesItsPanelIn()
    {
        GameObject root = Make("PanelRoot", Vector3.zero);
        GameObject tools = Make("Tools", Vector3.zero), button = Make("Btn", Vector3.zero), other = Make("Other", Vector3.zero);
        // Tagged Button; it must stay active while the untagged sibling is hidden.
        button.tag = "Button";
        tools.transform.parent = button.transform.parent = other.transform.parent = root.transform;
        MainGUI gui = Make<MainGUI>("Menu", new Vector3(1, -2, 0));
        gui.myGUI2Show = tools;
        gui.showPanel = Make("ShowPanel", Vector3.zero);
        gui.mySelectEffect = Make("Select", Vector3.zero);
        gui.myStep = GamePlayManager.STEP.MINIADD;
        Host.Frame();
        // showPanel is hidden after the first frame.
        Assert.False(gui.showPanel.activeSelf);

        gui.onButtonDownListener();
        Assert.Equal(GamePlayManager.STEP.MINIADD, GamePlayManager.currentStep);
        Assert.True(gui.mySelectEffect.activeSelf);
        // The select marker goes 0.1 below the button, and the root jumps to y −5, then slides
        // back to the origin within 0.6 s.
        Assert.Equal(new Vector3(1, -2.1f, 0), gui.mySelectEffect.transform.position);
        Assert.Equal(new Vector3(0, -5, 0), root.transform.position);
        Assert.True(button.activeSelf && tools.activeSelf);
        Assert.False(other.activeSelf);
        Host.Run(0.6f);
        Assert.Equal(Vector3.zero, root.transform.position);

        // A second press restarts the slide: 0.3 s later the root is still below −1, and a second
        // after that it is home.
        gui.onButtonDownListener();
        Host.Run(0.3f);
        Assert.True(root.transform.position.y < -1);
        Host.Run(1);
        Assert.Equal(Vector3.zero, root.transform.position);
    }

    [Fact]
    public void TheEndButtonWhenConnectedHidesTheBannerAndShowsTheEndMenus()
    {
        AdsApp();
        // CameraP comes from AdsApp; its FullScreen must report the banner disabled after the
        // press.
        FullScreen screen = GameObject.Find("CameraP").GetComponent<FullScreen>();
        MyAdsManager.ShowBanner();
        MainGUI gui = Make<MainGUI>("End", Vector3.zero);
        gui.myGUI2Show = Make("Tools", Vector3.zero);
        gui.myGUI2Show.transform.parent = Make("Root", Vector3.zero).transform;
        gui.isEnd = true;
        gui.menu1 = Make("Menu1", Vector3.zero);
        gui.menu2 = Make("Menu2", Vector3.zero);
        gui.menu3 = Make("Menu3", Vector3.zero);
        gui.menu1.SetActive(false);
        gui.menu2.SetActive(false);
        gui.menu3.SetActive(false);
        // The press must set isSpecialCase on this LoaingBanner, the flag that changes how it
        // re-enables.
        gui.menu3.AddComponent<LoaingBanner>();
        Host.Frame();

        gui.onButtonDownListener();
        Assert.False(MyAdsManager.banner.visible);
        Assert.False(screen.EnableBanner);
        Assert.True(gui.menu3.GetComponent<LoaingBanner>().isSpecialCase);
        Assert.True(gui.menu1.activeSelf && gui.menu2.activeSelf);
    }

    [Fact]
    public void FinishingRaisesTheStoredLevelAndLockedLevelsAreGreyAndTakeNoPress()
    {
        Button<UpdateLevel>("Win3", new Vector3(-2, 0, 0)).LevelToUnlock = 3;
        Button<UpdateLevel>("Win2", new Vector3(2, 0, 0)).LevelToUnlock = 2;
        Host.Frame();
        Click(new Vector3(-2, 0, 0));
        // Finishing 3 and then 2 leaves 3 stored, so a lower level does not lower the value.
        Click(new Vector3(2, 0, 0));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));

        LoadLevelChoose open = Drawn("Level3", new Vector3(0, 2, 0), 50, 50, Color.white, typeof(BoxCollider2D), typeof(LoadLevelChoose)).GetComponent<LoadLevelChoose>();
        open.myLevel = 3;
        LoadLevelChoose locked = Drawn("Level4", new Vector3(0, -2, 0), 50, 50, Color.white, typeof(BoxCollider2D), typeof(LoadLevelChoose)).GetComponent<LoadLevelChoose>();
        locked.myLevel = 4;
        SpriteRenderer label = Drawn("Label", new Vector3(0, -2, 0), 10, 10, Color.white);
        label.transform.parent = locked.transform;
        // Level 3 is reached, so it stays white and pressable; level 4 is above the stored 3, so
        // it and its child label turn grey and its collider is off.
        Host.Frame();
        Assert.Equal(Color.white, open.GetComponent<SpriteRenderer>().color);
        Assert.True(open.collider2D.enabled);
        Assert.Equal(Color.gray, locked.GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.gray, label.color);
        Assert.False(locked.collider2D.enabled);
    }

    [Fact]
    public void APressShowsOrHidesItsPanel()
    {
        GameObject panel = Make("Panel", Vector3.zero);
        panel.SetActive(false);
        GUIactive show = Button<GUIactive>("Show", new Vector3(-2, 0, 0)), hide = Button<GUIactive>("Hide", new Vector3(2, 0, 0));
        show.myGUI = hide.myGUI = panel;
        // Both buttons share one panel; only the mode differs, and the default mode shows it.
        hide.mode = GUIactive.MODE.HIDE;
        Host.Frame();
        Click(new Vector3(-2, 0, 0));
        Assert.True(panel.activeSelf);
        Click(new Vector3(2, 0, 0));
        Assert.False(panel.activeSelf);
    }
}
