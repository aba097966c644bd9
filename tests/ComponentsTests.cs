/*
 * Drives the Components example scene through the Player harness and checks each stand-alone
 * script by what the printed screen or a send command reports. Every test builds a fresh scene
 * with Components() and advances simulated time with wait. It reads numbers back through Shown,
 * which finds the named object's line and parses the pattern's first group. A few checks reach
 * past the printout into the live objects, found through PlayerLoop.Objects, to set a field or add
 * a clip, then watch the effect on a later frame.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-alone scripts, each on its object in the example's Components scene.
public class ComponentsTests
{
    /// <summary>
    /// Passes the scene name as the only argument; the null data folder makes Player reset
    /// PlayerLoop and start from a new temporary folder.
    /// </summary>
    private static Player Components()
    {
        return new Player(null, "Components");
    }

    // The number that the pattern's group finds on the screen's line of that object.
    private static float Shown(string screen, string name, string pattern)
    {
        // Multiline lets ^ anchor to the object's own line, and the greedy .* makes the last match
        // of the pattern on that line win; name goes into the pattern unescaped.
        Match match = Regex.Match(screen, "^" + name + ":.*" + pattern, RegexOptions.Multiline);
        Assert.True(match.Success, name + " " + pattern);
        return float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void RotatorTurnsItsAmountEachStepUntilItsToggleIsClickedOff()
    {
        Player scene = Components();
        string first = scene.Do("wait 0.0167", "screen");
        // One step of 0.0167 s turns 0.1, so a full second comes to about 6, checked to two
        // decimals.
        Assert.Equal(0.1f, Shown(first, "rotator", "rotation \\(0, ([0-9.]+), 0\\)"));
        Assert.Contains("gui: toggle \"Auto Rotate\" on", first);
        Assert.Equal(6, Shown(scene.Do("wait 0.9833", "screen"), "rotator", "rotation \\(0, ([0-9.]+), 0\\)"), 2);
        // The click still lets one more 0.1 step through, then the rotation holds at 6.1 for the
        // whole next second.
        string off = scene.Do("click Auto Rotate", "wait 1", "screen");
        Assert.Contains("gui: toggle \"Auto Rotate\" off", off);
        Assert.Equal(6.1f, Shown(off, "rotator", "rotation \\(0, ([0-9.]+), 0\\)"), 2);
    }

    [Fact]
    public void PulsingLightTurnsBackAtItsMaximumAndItsMinimum()
    {
        Player scene = Components();
        // At 3.3 s the light is still climbing; 0.1 s later it has met its top near 2 and turned.
        Assert.Contains("light.direction = True", scene.Do("wait 3.3", "send light direction"));
        string top = scene.Do("wait 0.1", "screen", "send light direction");
        Assert.InRange(Shown(top, "light", "light ([0-9.]+)"), 1.97f, 2.011f);
        Assert.Contains("light.direction = False", top);
        // It is still falling at 6.6 s and has turned at its bottom near 1 by 6.9 s.
        Assert.Contains("light.direction = False", scene.Do("wait 3.2", "send light direction"));
        string bottom = scene.Do("wait 0.3", "screen", "send light direction");
        Assert.InRange(Shown(bottom, "light", "light ([0-9.]+)"), 0.989f, 1.07f);
        Assert.Contains("light.direction = True", bottom);
    }

    [Fact]
    public void SidescrollControlMovesByItsVelocityJumpsAndLands()
    {
        Player scene = Components();
        // After one second at velocity 1 the x position reads about 4, to one decimal.
        Assert.Equal(4, Shown(scene.Do("send player setVelocity 1", "wait 1", "screen"), "player", "at \\(([0-9.]+), 0, 0\\)"), 1);
        Assert.True(Shown(scene.Do("send player Jump", "wait 0.3", "screen"), "player", "at \\([0-9.]+, ([0-9.]+), 0\\)") > 1);
        // Three seconds after the jump the player is back at y 0.
        Assert.Matches("player: at \\([0-9.]+, 0, 0\\)", scene.Do("wait 3", "screen"));
    }

    [Fact]
    public void SmoothZoomReachesItsLimitAndStops()
    {
        Player scene = Components();
        Assert.Contains("field of view 50", scene.Do("wait 0.1", "screen"));
        // Two seconds into the zoom the field of view has dropped from 50 but not yet to its limit
        // of 23, which it holds after three more seconds with zoom reported off.
        scene.Do("send camera Zoom true 0.5", "wait 2");
        Assert.InRange(Shown(scene.Screen(), "camera", "field of view ([0-9.]+)"), 23.01f, 30);
        string stopped = scene.Do("wait 3", "screen", "send camera zoom");
        Assert.Contains("field of view 23", stopped);
        Assert.Contains("camera.zoom = False", stopped);
    }

    [Fact]
    public void CamAnimStepsThroughItsStepsAndStopGivesBackTheOrigin()
    {
        Player scene = Components();
        // initAnim gets the steps 4,1,8 and a second value 2; the test expects nthStep 1 to give
        // 1, getStep 4 to give (0.01, 0.01, 0), nthStep 3 after playAnim to give 4, and
        // currentStep to read 0.
        string steps = scene.Do("send camera initAnim 4,1,8 2", "send camera nthStep 1", "send camera getStep 4", "send camera playAnim 1,2,3", "send camera nthStep 3", "send camera currentStep");
        Assert.Contains("camera.nthStep = 1", steps);
        Assert.Contains("camera.getStep = (0.01, 0.01, 0)", steps);
        Assert.Contains("camera.nthStep = 4", steps);
        Assert.Contains("camera.currentStep = 0", steps);
        string stopped = scene.Do("send camera stopAnim", "send camera isPlaying");
        // stopAnim hands back the origin that was given to playAnim.
        Assert.Contains("camera.stopAnim = (1, 2, 3)", stopped);
        Assert.Contains("camera.isPlaying = False", stopped);
    }

    [Fact]
    public void AnimationTesterPlaysOnSpaceTogglesOnLeftShiftAndPushesItsSpeed()
    {
        Player scene = Components();
        Assert.Contains("animated: at (0, 0, 0) rotation (0, 0, 0) scale (1, 1, 1) no clip playing", scene.Do("wait 0.1", "screen"));
        Assert.Contains("clip 001 playing", scene.Do("key Space 0.1", "screen"));
        Assert.Contains("no clip playing", scene.Do("key LeftShift 0.1", "screen"));
        Assert.Contains("clip 001 playing", scene.Do("key LeftShift 0.1", "screen"));
        Assert.Contains("animated.speed = 1", scene.Do("send animated speed"));
        GameObject animated = null;
        // If several objects are named animated, the last one in the list wins.
        foreach (GameObject gameObject in PlayerLoop.Objects) if (gameObject.name == "animated") animated = gameObject;
        ((animationTester)animated.GetComponent(typeof(animationTester))).speed = 2;
        // The new speed reaches clip 001 only after a frame has run.
        scene.Do("wait 0.1");
        Assert.Equal(2, ((Animation)animated.GetComponent(typeof(Animation)))["001"].speed);

        // With an even number of clips one press still toggles once.
        ((Animation)animated.GetComponent(typeof(Animation))).AddClip("002", 1);
        Assert.Contains("no clip playing", scene.Do("key LeftShift 0.1", "screen"));
    }

    [Fact]
    public void FadeTextureFadesOverItsLengthThenIsFadedOrDestroyed()
    {
        Player scene = Components();
        // Fading out over 2 s: halfway through, the alpha is 0.5, and after 2.1 s it is 1 and
        // faded reports True.
        scene.Do("send fader fadeOut 2 true");
        Assert.Equal(0.5f, Shown(scene.Do("wait 1", "screen"), "gui", "alpha ([0-9.]+)"), 2);
        string faded = scene.Do("wait 1.1", "screen", "send fader faded");
        Assert.Equal(1, Shown(faded, "gui", "alpha ([0-9.]+)"));
        Assert.Contains("fader.faded = True", faded);

        // A new Player resets PlayerLoop, so each fader below starts in a fresh scene.
        scene = Components();
        scene.Do("send fader fadeIn 2 false");
        // The texture.* part keeps the match on the gui line that draws the texture, not another
        // gui line such as the toggle.
        Assert.Equal(0.5f, Shown(scene.Do("wait 1", "screen"), "gui", "texture.* alpha ([0-9.]+)"), 2);
        // With its last argument false, the fader is gone once the fade ends, so send finds no
        // live object.
        Assert.Contains("send: no live object fader", scene.Do("wait 1.1", "send fader faded"));

        // A fader started a few frames after it is made still fades.
        scene = Components();
        scene.Do("wait 0.1", "send fader fadeOut 2 true");
        Assert.Equal(0.5f, Shown(scene.Do("wait 1", "screen"), "gui", "texture.* alpha ([0-9.]+)"), 2);
    }
}
