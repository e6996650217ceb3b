/*
 * Tests the small behaviours: the iTween move, scale, rotation and shake effects with their delays
 * and click start, and SimpleDrag following the mouse and being destroyed off its board. Further
 * tests cover UI placement from world positions, sorting with timed destruction, the delayed intro
 * sound and swipe detection. Objects are configured while inactive where their setup runs on
 * enable. Time is advanced in steps to check the state on both sides of each deadline.
 */
using UnityEngine;
using Xunit;

public class EffectTests : Scene
{
    /// <summary>A draggable thing, not yet active, on a board 6 units wide.</summary>
    static GameObject Dragged(Vector3 position)
    {
        GameObject board = Make("Board", Vector3.zero, typeof(BoxCollider2D));
        board.GetComponent<BoxCollider2D>().size = new Vector2(6, 6);
        GameObject thing = Drawn("Thing", position, 100, 100, Color.white, typeof(BoxCollider2D)).gameObject;
        thing.transform.parent = board.transform;
        // Left inactive so callers can add effects before SimpleDrag and those effects start.
        thing.SetActive(false);
        thing.AddComponent<SimpleDrag>();
        return thing;
    }

    [Fact]
    public void TweensRunOnStartOrClickAfterTheirDelay()
    {
        MoveEffect move = Dragged(Vector3.zero).AddComponent<MoveEffect>();
        move.time = 1;
        move.delay = 0.5f;
        move.endOffsetPos = new Vector3(2.5f, 0, 0);
        move.gameObject.SetActive(true);
        ScaleEffect scale = Button<ScaleEffect>("Scale", new Vector3(-3, 3, 0));
        scale.playOnStart = false;
        scale.playOnClick = true;
        scale.targetScale = new Vector3(2, 2, 1);
        scale.time = 1;
        scale.loopType = iTween.LoopType.pingPong;
        RotationEffect turn = Make<RotationEffect>("Turn", Vector3.zero);
        turn.targetRotation = new Vector3(0, 0, 90);
        turn.time = 1;
        ShakeEffect shake = Make<ShakeEffect>("Shake", new Vector3(3, 3, 0));
        shake.amount = Vector3.one;
        // At 0.4 s the move is still in its 0.5 s delay, while the shake has already moved its
        // object.
        Host.Run(0.4f);
        Assert.Equal(Vector3.zero, move.transform.position);
        Assert.NotEqual(new Vector3(3, 3, 0), shake.transform.position);
        // The scale waits for this click; a second later the rotation and the scale have reached
        // their targets and the shake is back at its start.
        Click(new Vector3(-3, 3, 0));
        Host.Run(1);
        Assert.Equal(90, turn.transform.eulerAngles.z, 2);
        Assert.Equal(new Vector3(3, 3, 0), shake.transform.position);
        Assert.Equal(2, scale.transform.localScale.x, 1);
        // At 2.4 s the ping-pong scale is back at 1, and the move (0.5 s delay + 1 s) has reached
        // its end offset and released the drag lock.
        Host.Run(1);
        Assert.Equal(1, scale.transform.localScale.x, 1);
        Assert.Equal(new Vector3(2.5f, 0, 0), move.transform.position);
        Assert.False(move.GetComponent<SimpleDrag>().checkThingInAction());
    }

    [Fact]
    public void ADraggedThingFollowsTheMouseAndGoesOnceOutOfItsParent()
    {
        GameObject drag = Dragged(Vector3.zero), other = Dragged(Vector3.zero);
        other.transform.parent.position = new Vector3(10, 0, 0);
        other.SetActive(true);
        drag.SetActive(true);
        Host.Frame();
        // The press lands 20 pixels, 0.2 units, right of the centre; moving to world (1.2, 1)
        // leaves the thing at (1, 1), so the grab offset is kept.
        Host.Press(420, 300);
        Host.Frame();
        Host.Move(520, 400);
        Host.Frame();
        Assert.Equal(new Vector3(1, 1, 0), drag.transform.position);
        // At x 900 the pointer is 5 units right, past the board's half-width of 3, and within 0.1
        // s the thing is destroyed.
        Host.Move(900, 400);
        Host.Run(0.1f);
        Assert.True(drag == null);
    }

    [Fact]
    public void UiIsPlacedByTheWorld()
    {
        Cv cv = new GameObject("Cv", typeof(RectTransform)).AddComponent<Cv>();
        cv.transform.position = new Vector3(2, 1.5f, 0);
        UIFollow follow = new GameObject("Follow", typeof(RectTransform)).AddComponent<UIFollow>();
        follow.WorldObject = cv.gameObject;
        follow.UI_Element = (RectTransform)follow.transform;
        follow.canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).GetComponent<Canvas>();
        ((RectTransform)follow.canvas.transform).sizeDelta = new Vector2(800, 600);
        Tat tat = Make<Tat>("Tat", Vector3.zero);
        Host.Move(10, 20);
        Host.Frame();
        tat.OnDrag();
        // World (2, 1.5) is screen (600, 450): 0.75 of each side of 800×600 for Cv's anchor, and
        // 600 − 400 = 200 and 450 − 300 = 150 from the canvas centre for UIFollow.
        Assert.Equal(new Vector2(0.75f, 0.75f), ((RectTransform)cv.transform).anchorMin);
        Assert.Equal(new Vector2(200, 150), follow.UI_Element.anchoredPosition);
        // Tat's drag copies the raw mouse position into its position.
        Assert.Equal(new Vector3(10, 20, 0), tat.transform.position);
    }

    [Fact]
    public void SortingIsSetAndTimedThingsGo()
    {
        GameObject g = Make("Sorted", Vector3.zero, typeof(SpriteRenderer));
        g.SetActive(false);
        SortingLayer sorting = g.AddComponent<SortingLayer>();
        sorting.IsSortLayer = sorting.IsDestroy = true;
        sorting.layer = 7;
        sorting.timeLife = 1;
        setLayer set = g.AddComponent<setLayer>();
        set.LayerName = "Items";
        g.SetActive(true);
        // The sorting order applies on activation, the layer name one frame later, and IsDestroy
        // removes the object after its one-second timeLife.
        Assert.Equal(7, g.GetComponent<Renderer>().sortingOrder);
        Host.Frame();
        Assert.Equal("Items", g.GetComponent<Renderer>().sortingLayerName);
        Host.Run(1);
        Assert.True(g == null);
    }

    [Fact]
    public void TheIntroPlaysAfterASecondAndAHalf()
    {
        AudioSource source = Make<intro>("Intro", Vector3.zero, typeof(AudioSource)).audio;
        // The sound starts between 1.4 s and 1.6 s.
        Host.Run(1.4f);
        Assert.False(source.isPlaying);
        Host.Run(0.2f);
        Assert.True(source.isPlaying);
    }

    /// <summary>
    /// Records which swipe handlers fire, one letter each.
    /// </summary>
    class Swipe : SwipeScript
    {
        public string seen = "";
        public override void OnSwipeRight() { seen += "R"; }
        public override void OnSwipeUp() { seen += "U"; }
    }

    static void Touch(TouchPhase phase, float x, float y)
    {
        // Sets a single touch and runs a frame so the script reads it.
        Host.SetTouches(new Touch { phase = phase, position = new Vector2(x, y) });
        Host.Frame();
    }

    [Fact]
    public void AQuickFlickCallsTheHandlerOfItsMainAxisOnly()
    {
        Swipe swipe = Make<Swipe>("Swipe", Vector3.zero);
        Touch(TouchPhase.Began, 100, 100);
        // 200 right against 80 up: the horizontal axis dominates, so only OnSwipeRight fires.
        Touch(TouchPhase.Ended, 300, 180);
        Host.Run(0.5f);
        Touch(TouchPhase.Began, 100, 100);
        // A 200-pixel upward swipe ending more than 0.6 s after it began adds nothing.
        Host.Run(0.6f);
        Touch(TouchPhase.Ended, 100, 300);
        Assert.Equal("R", swipe.seen);
    }
}
