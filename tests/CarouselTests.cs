/*
 * Drives the Move and MoveSlide carousel scripts through Scene with scripted gestures, then checks
 * the stop, strip position, background and marker that result. Each test builds a fresh Scene,
 * whose constructor sets the static clock, screen width and platform. Play then feeds it command
 * lines, and the test compares either the printed state string or the (stop, x) pair read through
 * the scene's dynamic script.
 */
using AnimationOrTween;
using Xunit;

// One class, so that the tests, which share the stand-in's static input and clock, run one at a time.
public class CarouselTests
{
    /// <summary>
    /// The state Run prints at each stop: x matches that stop's posV position, background is the
    /// stop's index, and marker equals the x of huis at that index (-0.2, 0, 0.2).
    /// </summary>
    private const string Stop0 = "x=0 stop=0 background=0 marker=-0.2";
    private const string Stop1 = "x=-0.9880527 stop=1 background=1 marker=0";
    private const string Stop2 = "x=-1.99669 stop=2 background=2 marker=0.2";

    /// <summary>Runs the gesture's lines on the scene and returns what the last one printed.</summary>
    private static string Play(Scene scene, params string[] lines)
    {
        // Stays null when no lines are given.
        string state = null;
        foreach (string line in lines)
        {
            state = scene.Run(line);
        }
        return state;
    }

    /// <summary>
    /// The finger starts at 800 and moves 50 px left on each of five frames (250 px in all), then
    /// 20 frames pass with no touch before the state is read.
    /// </summary>
    private static string FlickLeft(Scene scene) { return Play(scene, "down 800", "drag -50 5", "up", "wait 20"); }

    private static string FlickRight(Scene scene) { return Play(scene, "down 200", "drag 50 5", "up", "wait 20"); }

    private static float X(Scene scene) { return scene.strip.transform.position.x; }

    /// <summary>
    /// The cast gives the first element a fixed int type, so the tuple compares equal to literals
    /// like (0, 0f).
    /// </summary>
    private static (int, float) Where(Scene scene) { return ((int)scene.script.nowPos, X(scene)); }

    [Fact]
    public void MoveFlickStepsOneStopAndStopsAtTheEnds()
    {
        Scene scene = new Scene("Move", false);
        FlickRight(scene);
        Assert.Equal((0, 0f), Where(scene));
        FlickLeft(scene);
        Assert.Equal((1, -0.9880527f), Where(scene));
        FlickLeft(scene);
        FlickLeft(scene);
        Assert.Equal((2, -1.99669f), Where(scene));
        FlickRight(scene);
        Assert.Equal((1, -0.9880527f), Where(scene));
    }

    [Fact]
    public void MoveSlowDragFollowsTheFingerThenAdvancesPastSixTenthsOfAGap()
    {
        Scene scene = new Scene("Move", false);
        Play(scene, "down 500", "drag 30 3");
        Assert.Equal(0f, X(scene));
        Play(scene, "drag -10 20");
        // 200 px of leftward drag should leave x at -1.5 × 200 / 1080 ≈ -0.278 with Screen.width
        // 1080, compared to four decimals.
        Assert.Equal(-1.5f * 200 / 1080, X(scene), 4);
        Play(scene, "up", "wait 20");
        Assert.Equal((0, 0f), Where(scene));
        // Dragging 500 px advances a stop, while the 200 px drags below stay put.
        Play(scene, "down 500", "drag -25 20", "up", "wait 20");
        Assert.Equal((1, -0.9880527f), Where(scene));
        Play(scene, "down 200", "drag 10 20", "up", "wait 20");
        Assert.Equal((1, -0.9880527f), Where(scene));
        Play(scene, "down 200", "drag 25 20", "up", "wait 20");
        Assert.Equal((0, 0f), Where(scene));
    }

    [Fact]
    public void MoveArrivalShowsTheStopsBackgroundAndMarker()
    {
        Scene scene = new Scene("Move", false);
        Assert.Equal(Stop1, FlickLeft(scene));
        Assert.Equal(Stop2, FlickLeft(scene));
        Assert.Equal(Stop1, FlickRight(scene));
        Assert.Equal(Stop0, FlickRight(scene));
    }

    [Fact]
    public void MoveQuitsOnEscapeOrHomeOnlyOnAndroid()
    {
        foreach (string key in new[] { "key Escape", "key Home" })
        {
            // The key quits only on Android; on the Linux player the strip stays at stop 0.
            Assert.Equal("quit", new Scene("Move", true).Run(key));
            Assert.Equal(Stop0, new Scene("Move", false).Run(key));
        }
    }

    [Fact]
    public void MoveSlideFlicksAndDragsToTheNextStop()
    {
        Scene scene = new Scene("MoveSlide", false);
        Assert.Equal(Stop1, FlickLeft(scene));
        Assert.Equal(Stop2, Play(scene, "down 500", "drag -25 20", "up", "wait 20"));
    }

    [Fact]
    public void DisableConditionMatchesPlayDirectionBySign()
    {
        Assert.Equal((int)Direction.Reverse, (int)DisableCondition.DisableAfterReverse);
        Assert.Equal((int)Direction.Toggle, (int)DisableCondition.DoNotDisable);
        Assert.Equal((int)Direction.Forward, (int)DisableCondition.DisableAfterForward);
    }
}
